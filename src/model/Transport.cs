/*
 * Presents either a car-style Vehicle or a MotorCycle through one flat set of read-only
 * properties, so callers can read any listing the same way. Almost every getter tests _vehicle
 * first and reads its member when it is present. Otherwise it reads the motorcycle's matching
 * member, converting types where the two differ, or returns null, zero, false or "not a motorcycle
 * field" defaults when motorcycles carry no such data. The two-argument constructor, reached by
 * both single-source constructors, classifies the wrapped object into VehiclesType once. Getters
 * that dereference _motorCycle without ?. or try/catch throw NullReferenceException when both
 * sources are null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Newtonsoft.Json;
using Zalrador.Core.Data.Models;
using Zalrador.Core.Services.Images;
using ZalraDor.Utility.Const;

namespace ZalraDor.Utility.model
{
    /// <summary>
    /// When both sources are supplied, _vehicle wins for every property and method, because each
    /// one tests it first; the motorcycle is only consulted when _vehicle is null.
    /// </summary>
    public class Transport
    {
        /// <summary>
        /// The primary source: whenever it is non-null, every property reads from it, even if
        /// _motorCycle is also set.
        /// </summary>
        public Vehicle _vehicle { get; set; }
        /// <summary>
        /// The fallback source, read only when _vehicle is null; several getters dereference it
        /// directly, so with both fields null those getters throw unless they catch.
        /// </summary>
        public MotorCycle _motorCycle { get; set; }

        /// <summary>
        /// Assigned only inside SetVehiclesType, which runs from the two-argument constructor.
        /// Setting _vehicle or _motorCycle later does not recompute it, and the parameterless
        /// constructor leaves it at the enum's default value.
        /// </summary>
        public Const.VehiclesType VehiclesType { get; set; }

        /// <summary>
        /// Both single-source constructors chain here, so classification runs exactly once per
        /// construction and always after both fields hold their final values.
        /// </summary>
        public Transport(Vehicle vehicle, MotorCycle motorCycle)
        {
            _vehicle = vehicle;
            _motorCycle = motorCycle;
            // Must come after both assignments, because the classification reads both fields.
            SetVehiclesType();
        }
        public Transport(Vehicle vehicle)
            : this(vehicle, null)
        { }

        public Transport(MotorCycle motorCycle)
            : this(null, motorCycle)
        { }
        /// <summary>
        /// Leaves both sources null and skips classification; until a source is assigned through
        /// the public setters, unguarded getters throw and VehiclesType keeps its default.
        /// </summary>
        public Transport()
        {}

        /// <summary>
        /// Picks the kind in a fixed order: Moto when only a motorcycle is present, Vic when there
        /// is no vehicle or the vehicle's VehicleType is "R" in any case, and Auto otherwise. For
        /// example, a vehicle with VehicleType "r" becomes Vic, and one with "A" becomes Auto.
        /// </summary>
        private void SetVehiclesType()
        {
            // Tested first so that a lone motorcycle is not caught by the null-vehicle branch
            // below.
            if (_vehicle == null && _motorCycle != null)
            {
                VehiclesType = Const.VehiclesType.Moto;
                return;
            }
            // Reaching this test with _vehicle null means _motorCycle is null too, so an empty
            // wrapper is classed as Vic. When a vehicle is present, its VehicleType must be
            // non-null, because ToUpper is called on it.
            if (_vehicle == null || _vehicle.VehicleType.ToUpper()=="R")
            {
                VehiclesType = Const.VehiclesType.Vic;
            }
            else
            {
                VehiclesType = Const.VehiclesType.Auto;
            }
        }
        #region Vehicle & MotoContent

        /// <summary>
        /// NotMapped comes from System.ComponentModel.DataAnnotations.Schema and tells an Entity
        /// Framework mapper to leave this property out of the table mapping.
        /// </summary>
        [NotMapped]
        public IEnumerable<String> StandardAccessories
        {
            get
            {
                // The catch turns the NullReferenceException from an empty wrapper, or any other
                // exception, into an empty list. A null collection on the source is still returned
                // as null, not as an empty list.
                try
                {
                    return _vehicle != null ? _vehicle.StandardAccessories : _motorCycle.StandardAccessories;
                }
                catch
                {
                    return new List<String>();
                }
            }
        }
        [NotMapped]
        public Int32 ImagesCount
        {
            get
            {
                try
                {
                    // Falls back to the motorcycle not only when there is no vehicle, but also
                    // when the vehicle's ImagesCount has no value. A vehicle with ImagesCount null
                    // and no motorcycle therefore dereferences null, and the catch returns 0.
                    return (_vehicle != null && _vehicle.ImagesCount.HasValue)
                        ? _vehicle.ImagesCount.Value
                        : _motorCycle.ImagesCount;
                }
                catch
                {
                    return 0;
                }
            }
        }
        public Boolean visible
        {
            get
            {
                // Motorcycles, and an empty wrapper, always report visible as true.
                return _vehicle != null ? _vehicle.visible : true;
            }
        }

        public DateTime? DateSold
        {
            get { return _vehicle != null ? _vehicle.DateSold : null; }
        }

        public Int32 Scarcity
        {
            get
            {
                return _vehicle != null ? _vehicle.Scarcity : 0;
            }
        }

        public String ChassisID
        {
            get
            {
                // The ?. lets an empty wrapper return null here instead of throwing, unlike the
                // fallback getters that lack it.
                return _vehicle == null ? _motorCycle?.ChassisID : _vehicle.ChassisID;
            }
        }

        public String TractionCode
        {
            get
            {
                return _vehicle != null ? _vehicle.TractionCode : null;
            }
        }

        public String Traction
        {
            get
            {
                return _vehicle != null ? _vehicle.Traction : null;
            }
        }

        public String LicensePlate
        {
            get
            {
                return _vehicle == null ? _motorCycle?.LicensePlate : _vehicle.LicensePlate;
            }
        }

        public String LicenseCode
        {
            get
            {
                // The test is inverted compared with most getters: licence data exists only on the
                // motorcycle side, so a present vehicle yields null, and an empty wrapper throws.
                return _vehicle != null ? null : _motorCycle.LicenseCode;
            }
        }

        public String License
        {
            get
            {
                return _vehicle != null ? null : _motorCycle.License;
            }
        }

        public Boolean? IsYoungDriverFit
        {
            get
            {
                return _vehicle != null ? _vehicle.IsYoungDriverFit : null;
            }
        }

        public String VideoUrl
        {
            get
            {
                return _vehicle != null ? _vehicle.VideoUrl : null;
            }
        }

        #endregion

        #region Vehicle Content

        [NotMapped]
        public IEnumerable<VehicleAccessory> StandardAccessoriesEx
        {
            get
            {
                try
                {
                    // With no vehicle this returns null rather than an empty list; the empty list
                    // only appears when reading the vehicle's collection throws.
                    return _vehicle != null ? _vehicle.StandardAccessoriesEx : null;
                }
                catch
                {
                    return new List<VehicleAccessory>();
                }
            }
        }

        public Boolean? IsEnabledForTraders
        {
            get
            {
                return _vehicle != null ? _vehicle.IsEnabledForTraders : null;
            }
        }

        public String Mass
        {
            get
            {
                // The motorcycle's Mass is a different type, so it is turned into a string; ?.
                // keeps a missing mass as null instead of calling ToString on nothing.
                return _vehicle != null ? _vehicle.Mass : _motorCycle.Mass?.ToString();
            }
        }

        public Int32? Seats
        {
            get
            {
                return _vehicle != null ? _vehicle.Seats : null;
            }
        }

        public DateTime? LastUpdate
        {
            get
            {
                // Like the other getters with an unguarded _motorCycle branch, this throws
                // NullReferenceException on an empty wrapper. Only the try/catch getters and the
                // ones using ?. survive that case.
                return _vehicle != null ? _vehicle.LastUpdate : _motorCycle.LastUpdate;
            }
        }

        public DateTime? InsertionDate
        {
            get
            {
                return _vehicle != null ? _vehicle.InsertionDate : _motorCycle.InsertionDate;
            }
        }
        public String Notes
        {
            get
            {
                return _vehicle != null ? _vehicle.Notes : _motorCycle.Notes;
            }
        }

        public String Length
        {
            get
            {
                return _vehicle != null ? _vehicle.Length : null;
            }
        }

        public String MixedFuelEconomy
        {
            get
            {
                return _vehicle != null ? _vehicle.MixedFuelEconomy : null;
            }
        }

        public String HighWayFuelEconomy
        {
            get
            {
                return _vehicle != null ? _vehicle.HighWayFuelEconomy : null;
            }
        }

        public String CityFuelEconomy
        {
            get
            {
                return _vehicle != null ? _vehicle.CityFuelEconomy : null;
            }
        }

        public String EmissionClass
        {
            get
            {
                return _vehicle != null ? _vehicle.EmissionClass : _motorCycle.EmissionClass;
            }
        }

        public Int32? Owners
        {
            get
            {
                return _vehicle != null ? _vehicle.Owners : _motorCycle.Owners;
            }
        }

        public String CO2EmissionCombined
        {
            get
            {
                return _vehicle != null ? _vehicle.CO2EmissionCombined : null;
            }
        }

        [NotMapped]
        public IEnumerable<String> Optional
        {
            get
            {
                try
                {
                    // For a vehicle, the accessory objects are projected to their Description
                    // strings into a new list, and ?. returns null when Optional is null. For a
                    // motorcycle, its OptionalAccessories strings are returned as they are.
                    return _vehicle != null
                        ? _vehicle.Optional?.Select(o => o.Description).ToList()
                        : _motorCycle.OptionalAccessories;
                }
                catch
                {
                    return new List<String>();
                }
            }
        }
        [NotMapped]
        public IEnumerable<VehicleAccessory> OptionalEx
        {
            get
            {
                try
                {
                    // The mirror of Optional: each motorcycle accessory string is wrapped in a new
                    // VehicleAccessory with only Description set, while vehicle accessories pass
                    // through unchanged.
                    return _vehicle != null
                        ? _vehicle.Optional
                        : _motorCycle.OptionalAccessories?.Select(o=> new VehicleAccessory()
                        {
                            Description = o
                        }).ToList();
                }
                catch
                {
                    return new List<VehicleAccessory>();
                }
            }
        }
        [NotMapped]
        public IEnumerable<String> OptionalAccessories
        {
            get
            {
                try
                {
                    return _vehicle != null ? _vehicle.OptionalAccessories : _motorCycle.OptionalAccessories;
                }
                catch
                {
                    return new List<String>();
                }
            }
        }

        [NotMapped]
        public IEnumerable<String> FreeAccessories
        {
            get
            {
                try
                {
                    return _vehicle != null ? _vehicle.FreeAccessories : _motorCycle.FreeAccessories;
                }
                catch
                {
                    return new List<String>();
                }
            }
        }
        [NotMapped]
        public String ListaAccessoriJSON
        {
            get
            {
                return _vehicle != null ? _vehicle.ListaAccessoriJSON : null;
            }
        }
        [NotMapped]
        public IEnumerable<VehicleAccessory> Accessories
        {
            get
            {
                try
                {
                    // Returns null for motorcycles and empty wrappers; the empty list is reached
                    // only if the vehicle's getter throws.
                    return _vehicle != null ? _vehicle.Accessories : null;
                }
                catch
                {
                    return new List<VehicleAccessory>();
                }
            }
        }
        [NotMapped]
        public IEnumerable<VehicleAccessory> OptionalQualifying
        {
            get
            {
                try
                {
                    return _vehicle != null ? _vehicle.OptionalQualifying : null;
                }
                catch
                {
                    return new List<VehicleAccessory>();
                }
            }
        }

        #endregion

        [NotMapped]
        public Double? rata
        {
            get
            {
                return _vehicle != null ? _vehicle.rata : null;
            }
        }
        [NotMapped]
        public Double? anticipo
        {
            get
            {
                return _vehicle != null ? _vehicle.anticipo : null;
            }
        }
        public Int32? DaysOfStorage
        {
            get
            {
                return _vehicle != null ? _vehicle.DaysOfStorage : null;
            }
        }
        public Int32? AlternativeCodConc
        {
            get
            {
                return _vehicle != null ? _vehicle.AlternativeCodConc : null;
            }
        }
        public double? Longitude
        {
            get
            {
                return _vehicle != null ? _vehicle.Longitude : null;
            }
        }

        public double? Latitude
        {
            get
            {
                return _vehicle != null ? _vehicle.Latitude : null;
            }
        }
        [NotMapped]
        public Double? DistanceFromATarget
        {
            get { return _vehicle != null ? _vehicle.DistanceFromATarget : null; }
        }

        [NotMapped]
        public Boolean HasDiscountOverride
        {
            get
            {
                // ?. with ?? collapses both a missing vehicle and a motorcycle-only wrapper to
                // false, so this never throws.
                return _vehicle?.HasDiscountOverride ?? false;
            }
        }

        public Int32? LoanTerm
        {
            get
            {
                return _vehicle != null ? _vehicle.LoanTerm : null;
            }
        }
        public Double? MonthlyPayment
        {
            get
            {
                return _vehicle != null ? _vehicle.MonthlyPayment : null;
            }
        }
        public Double? VFG
        {
            get
            {
                return _vehicle != null ? _vehicle.VFG : null;
            }
        }
        [NotMapped]
        public IEnumerable<VehicleAccessory> OptionalAccessoriesEx
        {
            get
            {
                return _vehicle != null ? _vehicle.OptionalAccessoriesEx : null;
            }
        }
        public double? TAEG
        {
            get
            {
                return _vehicle != null ? _vehicle.TAEG : null;
            }
        }

        public Double? Advance
        {
            get
            {
                return _vehicle != null ? _vehicle.Advance : null;
            }
        }
        public String PriceFinanziamentoLabel
        {
            get
            {
                return _vehicle != null ? _vehicle.PriceFinanziamentoLabel : null;
            }
        }
        public Double? PriceFinanziamento
        {
            get
            {
                return _vehicle != null ? _vehicle.PriceFinanziamento : null;
            }
        }
        [NotMapped]
        public String RetailPriceSecondaryDiscountLabel
        {
            get
            {
                return _vehicle != null ? _vehicle.RetailPriceSecondaryDiscountLabel : null;
            }
        }
        public String RetailPricePrimaryDiscountLabel
        {
            get
            {
                return _vehicle != null ? _vehicle.RetailPricePrimaryDiscountLabel : null;
            }
        }
        public Double? RetailPriceSecondaryDiscount
        {
            get
            {
                return _vehicle != null ? _vehicle.RetailPriceSecondaryDiscount : null;
            }
        }
        public Double? RetailPricePrimaryDiscount
        {
            get
            {
                return _vehicle != null ? _vehicle.RetailPricePrimaryDiscount : null;
            }
        }
        public String TermsOfSale
        {
            get
            {
                return _vehicle != null ? _vehicle.TermsOfSale : null;
            }
        }
        public Double? OptionalPrice
        {
            get
            {
                return _vehicle != null ? _vehicle.OptionalPrice : null;
            }
        }
        public Double? RetailPrice
        {
            get
            {
                // The cast gives both branches of the conditional the type Double?, which C# needs
                // to type the expression. Km, SalePrice and CilynderCapacity use the same pattern.
                return _vehicle != null ? _vehicle.RetailPrice : (double?)_motorCycle.RetailPrice;
            }
        }
        [NotMapped]
        public IEnumerable<VehicleAccessory> FreeAccessoriesEx
        {
            get
            {
                return _vehicle != null ? _vehicle.FreeAccessoriesEx : null;
            }
        }
        public Double? TAN
        {
            get
            {
                return _vehicle != null ? _vehicle.TAN : null;
            }
        }
        public String Sottotitolo
        {
            get
            {
                return _vehicle != null ? _vehicle.Sottotitolo : null;
            }
        }
        public Int32? Doors
        {
            get
            {
                return _vehicle != null ? _vehicle.Doors : null;
            }
        }
        public Single? CilynderCapacity
        {
            get
            {
                // The motorcycle value is cast to float? so that it matches the vehicle's Single?
                // result; an empty wrapper throws here.
                return _vehicle != null ? _vehicle.CilynderCapacity : (float?)_motorCycle.CilynderCapacity;
            }
        }
        public String ModelFamily
        {
            get
            {
                return _vehicle != null ? _vehicle.ModelFamily : null;
            }
        }
        public String ModelGroup
        {
            get
            {
                return _vehicle != null ? _vehicle.ModelGroup : null;
            }
        }
        public String Version
        {
            get
            {
                return _vehicle != null ? _vehicle.Version : _motorCycle.Version;
            }
        }
        public String Model
        {
            get
            {
                return _vehicle != null ? _vehicle.Model : _motorCycle.Model;
            }
        }
        public String Brand
        {
            get
            {
                return _vehicle != null ? _vehicle.Brand : _motorCycle.Brand;
            }
        }
        public Boolean? IsPromoVetrina
        {
            get
            {
                return _vehicle != null ? _vehicle.IsPromoVetrina : null;
            }
        }
        public String IsPromo
        {
            get
            {
                // The conditional operator groups to the right, so this reads as _vehicle.IsPromo
                // when a vehicle is present, otherwise the motorcycle's boolean mapped to "S" for
                // true and "N" for false.
                return _vehicle != null ? _vehicle.IsPromo : _motorCycle.IsPromo ? "S" : "N";
            }
        }
        public Double? PricePermutaFinanziamento
        {
            get
            {
                return _vehicle != null ? _vehicle.PricePermutaFinanziamento : null;
            }
        }
        public Double? PricePermuta
        {
            get
            {
                return _vehicle != null ? _vehicle.PricePermuta : null;
            }
        }
        public Double? SalePriceDb
        {
            get
            {
                return _vehicle != null ? _vehicle.SalePriceDb : null;
            }
        }
        public String Cilynders
        {
            get
            {
                return _vehicle != null ? _vehicle.Cilynders : null;
            }
        }
        public Double? SalePrice
        {
            get
            {
                return _vehicle != null ? _vehicle.SalePrice : (Double?)_motorCycle.SalePrice;
            }
        }
        public String ColourBase
        {
            get
            {
                return _vehicle != null ? _vehicle.ColourBase : null;
            }
        }
        public String Colour
        {
            get
            {
                return _vehicle != null ? _vehicle.Colour : _motorCycle.Colour;
            }
        }
        public Double? RegistrationMonth
        {
            get
            {
                try
                {
                    // A vehicle stores the month directly, while a motorcycle's month is taken
                    // from its full RegistrationDate. A RegistrationDate in March gives 3, a
                    // missing date gives null, and the catch turns an empty wrapper into null.
                    return _vehicle != null
                        ? _vehicle.RegistrationMonth
                        : _motorCycle.RegistrationDate.HasValue
                            ? (Double?) _motorCycle.RegistrationDate.Value.Month
                            : null;
                }
                catch
                {
                    return null;
                }
            }
        }
        public Double? RegistrationYear
        {
            get
            {
                try
                {
                    // Same derivation as RegistrationMonth but taking Year from the motorcycle's
                    // date; this pair is what the RegistrationDate getter rebuilds for vehicles.
                    return _vehicle != null
                        ? _vehicle.RegistrationYear
                        : _motorCycle.RegistrationDate.HasValue
                            ? (Double?) _motorCycle.RegistrationDate.Value.Year
                            : null;
                }
                catch
                {
                    return null;
                }
            }
        }
        public String Description
        {
            get
            {
                return _vehicle != null ? _vehicle.Description : _motorCycle.Description;
            }
        }
        public Int32 CodConc
        {
            get
            {
                return _vehicle != null ? _vehicle.CodConc : _motorCycle.CodConc;
            }
        }
        public String VAC
        {
            get
            {
                return _vehicle != null ? _vehicle.VAC : null;
            }
        }
        public String DossierID
        {
            get
            {
                return _vehicle != null ? _vehicle.DossierID : _motorCycle.DossierID;
            }
        }
        public String ExternalID
        {
            get
            {
                return _vehicle != null ? _vehicle.ExternalID : null;
            }
        }
        public Int32 ID
        {
            get
            {
                // Motorcycles expose no ID through this wrapper, so both motorcycle-only and empty
                // wrappers report 0; UID is the identifier shared by both kinds.
                return _vehicle != null ? _vehicle.ID : 0;
            }
        }
        public Int64 UID
        {
            get
            {
                // UID feeds VehicleUrlImage, so an empty wrapper makes image URL building throw as
                // well.
                return _vehicle != null ? _vehicle.UID : _motorCycle.UID;
            }
        }
        public Double? Km
        {
            get
            {
                return _vehicle != null ? _vehicle.Km : (Double?)_motorCycle.Km;
            }
        }
        public String InteriorsColour
        {
            get
            {
                return _vehicle != null ? _vehicle.InteriorsColour : null;
            }
        }
        public String BodyStyleCode
        {
            get
            {
                return _vehicle != null ? _vehicle.BodyStyleCode : null;
            }
        }
        public String FuelCode
        {
            get
            {
                return _vehicle != null ? _vehicle.FuelCode : null;
            }
        }
        public Int32? ClaimableVAT
        {
            get
            {
                // A vehicle's value passes through unchanged. A motorcycle's nullable boolean
                // becomes 1 for true and 0 for false or null, because ?? false is applied inside
                // the parentheses before the conditional chooses 1 or 0.
                return _vehicle != null ? _vehicle.ClaimableVAT : (_motorCycle.ClaimableVAT ?? false) ? 1: 0;
            }
        }
        public float? VersionCode
        {
            get
            {
                return _vehicle != null ? _vehicle.VersionCode : _motorCycle.VersionCode;
            }
        }
        public float? ModelCode
        {
            get
            {
                return _vehicle != null ? _vehicle.ModelCode : _motorCycle.ModelCode;
            }
        }
        public float? BrandCode
        {
            get
            {
                return _vehicle != null ? _vehicle.BrandCode : _motorCycle.BrandCode;
            }
        }
        public String UsageType
        {
            get
            {
                return _vehicle != null ? _vehicle.UsageType : null;
            }
        }
        public String UsageTypeCode
        {
            get
            {
                return _vehicle != null ? _vehicle.UsageTypeCode : _motorCycle.UsageTypeCode?.ToString();
            }
        }
        public String Warranty
        {
            get
            {
                return _vehicle != null ? _vehicle.Warranty : _motorCycle.Warranty;
            }
        }
        public Int32? WarrantyCode
        {
            get
            {
                return _vehicle != null ? _vehicle.WarrantyCode : _motorCycle.WarrantyCode;
            }
        }
        public Int32? NumPhoto
        {
            get
            {
                return _vehicle != null ? _vehicle.NumPhoto : null;
            }
        }
        public Boolean HasPhoto
        {
            get
            {
                return _vehicle != null ? _vehicle.HasPhoto : _motorCycle.HasPhoto;
            }
        }
        public String VehicleType
        {
            get
            {
                return _vehicle != null ? _vehicle.VehicleType : _motorCycle.VehicleType;
            }
        }
        public String BodyStyle
        {
            get
            {
                return _vehicle != null ? _vehicle.BodyStyle : _motorCycle.BodyStyle;
            }
        }
        public String MacroUsageCode
        {
            get
            {
                return _vehicle != null ? _vehicle.MacroUsageCode : _motorCycle.MacroUsageCode;
            }
        }
        public String TransmissionCode
        {
            get
            {
                return _vehicle != null ? _vehicle.TransmissionCode : null;
            }
        }
        public String LocationFax
        {
            get
            {
                return _vehicle != null ? _vehicle.LocationFax : null;
            }
        }
        public String LocationPhone
        {
            get
            {
                return _vehicle != null ? _vehicle.LocationPhone : null;
            }
        }
        public String LocationProvince
        {
            get
            {
                return _vehicle != null ? _vehicle.LocationProvince : null;
            }
        }
        public String LocationCity
        {
            get
            {
                return _vehicle != null ? _vehicle.LocationCity : null;
            }
        }
        public String LocationZIPCode
        {
            get
            {
                return _vehicle != null ? _vehicle.LocationZIPCode : null;
            }
        }
        public String LocationAddress
        {
            get
            {
                return _vehicle != null ? _vehicle.LocationAddress : null;
            }
        }
        public String LocationName
        {
            get
            {
                return _vehicle != null ? _vehicle.LocationName : null;
            }
        }
        public String Location
        {
            get
            {
                return _vehicle != null ? _vehicle.Location : null;
            }
        }
        public Int32? LocationID
        {
            get
            {
                return _vehicle != null ? _vehicle.LocationID : null;
            }
        }

        public String Fuel
        {
            get
            {
                return _vehicle != null ? _vehicle.Fuel : _motorCycle.Fuel;
            }
        }
        public String Transmission
        {
            get
            {
                return _vehicle != null ? _vehicle.Transmission : _motorCycle.Transmission;
            }
        }
        public String UrlMainImage
        {
            get
            {
                return _vehicle != null ? _vehicle.UrlMainImage : null;
            }
        }
        public Int32? EmissionClassCode
        {
            get
            {
                // Motorcycle-only field: a present vehicle yields null, and an empty wrapper
                // throws.
                return _vehicle != null ? null : _motorCycle.EmissionClassCode;
            }
        }
        public String ColourClass
        {
            get
            {
                return _vehicle != null ? null : _motorCycle.ColourClass;
            }
        }
        public Single? KWPower
        {
            get
            {
                // The vehicle's value is cast to float? so that both branches share the Single?
                // type of the motorcycle value.
                return _vehicle != null ? (float?)_vehicle.KWPower : _motorCycle.KWPower;
            }
        }
        public Single? HP
        {
            get
            {
                return _vehicle != null ? (float?)_vehicle.HP : _motorCycle.HP;
            }
        }

        /// <summary>
        /// JsonIgnore keeps Newtonsoft.Json from writing this derived date, while RegistrationYear
        /// and RegistrationMonth are still serialized.
        /// </summary>
        [JsonIgnore]
        public DateTime? RegistrationDate
        {
            get
            {
                if (_vehicle != null)
                {
                    // GetValueOrDefault maps null to 0, so the date is built only when both parts
                    // are present and nonzero, always on day 1. The double parts are truncated by
                    // the Int32 cast, for example month 4.0 gives April 1 of that year. The month
                    // must fall in 1–12 and the year in DateTime's range, or the DateTime
                    // constructor throws ArgumentOutOfRangeException.
                    return _vehicle.RegistrationYear.GetValueOrDefault() != 0 && _vehicle.RegistrationMonth.GetValueOrDefault() != 0
                        ? new DateTime((Int32)_vehicle.RegistrationYear.Value, (Int32)_vehicle.RegistrationMonth.Value, 1)
                        : null;
                }
                else
                {
                    // The motorcycle's date is returned as stored, including its real day, and
                    // there is no catch here, so an empty wrapper throws.
                    return _motorCycle.RegistrationDate;
                }
            }
        }

        public Int32 StatusCode
        {
            get
            {
                // A vehicle with no status becomes -1, the same code MotoStatus uses for
                // unrecognised motorcycle states. A missing status and an unknown state therefore
                // look alike to callers.
                return _vehicle != null ? _vehicle.StatusCode.GetValueOrDefault(-1) : MotoStatus(_motorCycle);
            }
        }

        public String CodiceEurotax
        {
            get
            {
                return _vehicle != null ? null : _motorCycle.CodiceEurotax;
            }
        }

        public Double? WebPrice
        {
            get
            {
                return _vehicle != null ? _vehicle.WebPrice : null;
            }
        }

        public Boolean HasHybridFuel
        {
            get
            {
                // Safe on any wrapper: a missing vehicle gives false, and motorcycles never report
                // a hybrid fuel here.
                return _vehicle?.HasHybridFuel ?? false;
            }
        }

        public String HybridDescription
        {
            get
            {
                return _vehicle != null ? _vehicle.HybridDescription : null;
            }
        }

        public String InstaVidSpinCode
        {
            get
            {
                return _vehicle != null ? _vehicle.InstaVidSpinCode : null;
            }
        }

        public String InstaVidVideoUrl
        {
            get
            {
                return _vehicle != null ? _vehicle.InstaVidVideoUrl : null;
            }
        }

        public Boolean? HasLESAVideos
        {
            get
            {
                return _vehicle != null ? _vehicle.HasLESAVideos : null;
            }
        }

        public String BidsDataJSON
        {
            get
            {
                return _vehicle != null ? _vehicle.BidsDataJSON : null;
            }
        }

        public BidsData BidsData
        {
            get
            {
                return _vehicle != null ? _vehicle.BidsData : null;
            }
        }

        public String RentDataJSON
        {
            get
            {
                return _vehicle != null ? _vehicle.RentDataJSON : null;
            }
        }

        public RentData RentData
        {
            get
            {
                return _vehicle != null ? _vehicle.RentData : null;
            }
        }

        public String FinancingDataJson
        {
            get
            {
                return _vehicle != null ? _vehicle.FinancingDataJson : null;
            }
        }

        public FinancingData FinancingData
        {
            get
            {
                return _vehicle != null ? _vehicle.FinancingData : null;
            }
        }

        public Boolean IsYoungDriverEnabled()
        {
            // The test is on _vehicle, so a motorcycle-only wrapper delegates to the motorcycle,
            // and an empty wrapper throws NullReferenceException on that call.
            return _vehicle == null ? _motorCycle.IsYoungDriverEnabled() : _vehicle.IsYoungDriverEnabled();
        }

        public VehicleFactoryKey GetFactoryKey()
        {
            return _vehicle == null ? _motorCycle.GetFactoryKey() : _vehicle.GetFactoryKey();
        }

        /// <summary>
        /// Builds the path from UID alone and lowercases the enum member's name. For example, UID
        /// 42, order 1 and a member named Large give "/images/vehicles/42/1/large". The order value
        /// is inserted without any range check.
        /// </summary>
        public String VehicleUrlImage(Int32 order, ImageSizeVersions version)
        {
            return $"/images/vehicles/{UID}/{order}/{version.ToString().ToLower()}";
        }

        /// <summary>
        /// Unlike VehicleUrlImage, the size text comes from the wrapped object itself, with the
        /// same vehicle-first choice as the properties.
        /// </summary>
        public String VehicleImageSizeAsString(Int32 order, ImageSizeVersions version)
        {
            return  _vehicle == null
                ? _motorCycle.VehicleImageSizeAsString(order, version)
                : _vehicle.VehicleImageSizeAsString(order, version);
        }

        /// <summary>
        /// Maps the motorcycle's State into the numeric space of StatusCode: Live gives 0, Sold
        /// gives 2, and every other state gives -1. StatusCode only calls this when _vehicle is
        /// null, so a null argument from an empty wrapper throws on reading State.
        /// </summary>
        private static Int32 MotoStatus(MotorCycle _motorCycle)
        {
            switch (_motorCycle.State)
            {
                case State.Live:
                    return 0;
                case State.Sold:
                    return 2;
                default:
                    // Any state added to the State enum later also lands here as -1 until it gets
                    // its own case.
                    return -1;
            }
        }
    }
}
