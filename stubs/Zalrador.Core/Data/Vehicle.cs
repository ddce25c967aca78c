// Stand-in for Zalrador.Core, which this repository does not hold: a car of the stock, with the
// members that ZalraDor.Utility reads.
using System;
using System.Collections.Generic;
using Zalrador.Core.Services.Images;

namespace Zalrador.Core.Data.Models
{
    public class Vehicle
    {
        public Int32 ID { get; set; }
        public Int64 UID { get; set; }
        public String VehicleType { get; set; }
        public String MacroUsageCode { get; set; }
        public String UsageType { get; set; }
        public String UsageTypeCode { get; set; }
        public String Brand { get; set; }
        public String Model { get; set; }
        public String Version { get; set; }
        public String ModelFamily { get; set; }
        public String ModelGroup { get; set; }
        public Single? BrandCode { get; set; }
        public Single? ModelCode { get; set; }
        public Single? VersionCode { get; set; }
        public String BodyStyle { get; set; }
        public String BodyStyleCode { get; set; }
        public String Fuel { get; set; }
        public String FuelCode { get; set; }
        public String Transmission { get; set; }
        public String TransmissionCode { get; set; }
        public String Traction { get; set; }
        public String TractionCode { get; set; }
        public String IsPromo { get; set; }
        public Boolean? IsPromoVetrina { get; set; }
        public Double? RetailPrice { get; set; }
        public Double? SalePrice { get; set; }
        public Double? SalePriceDb { get; set; }
        public Double? WebPrice { get; set; }
        public Double? OptionalPrice { get; set; }
        public Double? PricePermuta { get; set; }
        public Double? PricePermutaFinanziamento { get; set; }
        public Double? PriceFinanziamento { get; set; }
        public String PriceFinanziamentoLabel { get; set; }
        public Double? RetailPricePrimaryDiscount { get; set; }
        public String RetailPricePrimaryDiscountLabel { get; set; }
        public Double? RetailPriceSecondaryDiscount { get; set; }
        public String RetailPriceSecondaryDiscountLabel { get; set; }
        public Boolean HasDiscountOverride { get; set; }
        public Double? rata { get; set; }
        public Double? anticipo { get; set; }
        public Int32? LoanTerm { get; set; }
        public Double? MonthlyPayment { get; set; }
        public Double? VFG { get; set; }
        public Double? TAEG { get; set; }
        public Double? TAN { get; set; }
        public Double? Advance { get; set; }
        public String TermsOfSale { get; set; }
        public Int32? ClaimableVAT { get; set; }
        public Double? RegistrationMonth { get; set; }
        public Double? RegistrationYear { get; set; }
        public Double? Km { get; set; }
        public Int32? StatusCode { get; set; }
        public DateTime? DateSold { get; set; }
        public DateTime? LastUpdate { get; set; }
        public DateTime? InsertionDate { get; set; }
        public Boolean visible { get; set; }
        public Int32 Scarcity { get; set; }
        public Int32? ImagesCount { get; set; }
        public Int32? NumPhoto { get; set; }
        public Boolean HasPhoto { get; set; }
        public String UrlMainImage { get; set; }
        public String VideoUrl { get; set; }
        public String InstaVidSpinCode { get; set; }
        public String InstaVidVideoUrl { get; set; }
        public Boolean? HasLESAVideos { get; set; }
        public String ChassisID { get; set; }
        public String LicensePlate { get; set; }
        public Boolean? IsYoungDriverFit { get; set; }
        public Boolean? IsEnabledForTraders { get; set; }
        public String Mass { get; set; }
        public Int32? Seats { get; set; }
        public Int32? Doors { get; set; }
        public String Length { get; set; }
        public Single? CilynderCapacity { get; set; }
        public String Cilynders { get; set; }
        public Int32? KWPower { get; set; }
        public Int32? HP { get; set; }
        public String MixedFuelEconomy { get; set; }
        public String HighWayFuelEconomy { get; set; }
        public String CityFuelEconomy { get; set; }
        public String EmissionClass { get; set; }
        public String CO2EmissionCombined { get; set; }
        public Boolean HasHybridFuel { get; set; }
        public String HybridDescription { get; set; }
        public Int32? Owners { get; set; }
        public String Notes { get; set; }
        public String Description { get; set; }
        public String Sottotitolo { get; set; }
        public String Colour { get; set; }
        public String ColourBase { get; set; }
        public String InteriorsColour { get; set; }
        public String Warranty { get; set; }
        public Int32? WarrantyCode { get; set; }
        public Int32 CodConc { get; set; }
        public Int32? AlternativeCodConc { get; set; }
        public String VAC { get; set; }
        public String DossierID { get; set; }
        public String ExternalID { get; set; }
        public Int32? DaysOfStorage { get; set; }
        public Int32? LocationID { get; set; }
        public String Location { get; set; }
        public String LocationName { get; set; }
        public String LocationAddress { get; set; }
        public String LocationZIPCode { get; set; }
        public String LocationCity { get; set; }
        public String LocationProvince { get; set; }
        public String LocationPhone { get; set; }
        public String LocationFax { get; set; }
        public Double? Longitude { get; set; }
        public Double? Latitude { get; set; }
        public Double? DistanceFromATarget { get; set; }
        public List<String> StandardAccessories { get; set; }
        public List<String> OptionalAccessories { get; set; }
        public List<String> FreeAccessories { get; set; }
        public List<VehicleAccessory> StandardAccessoriesEx { get; set; }
        public List<VehicleAccessory> OptionalAccessoriesEx { get; set; }
        public List<VehicleAccessory> FreeAccessoriesEx { get; set; }
        public List<VehicleAccessory> Optional { get; set; }
        public List<VehicleAccessory> OptionalQualifying { get; set; }
        public List<VehicleAccessory> Accessories { get; set; }
        public String ListaAccessoriJSON { get; set; }
        public String BidsDataJSON { get; set; }
        public BidsData BidsData { get; set; }
        public String RentDataJSON { get; set; }
        public RentData RentData { get; set; }
        public String FinancingDataJson { get; set; }
        public FinancingData FinancingData { get; set; }

        public Boolean IsYoungDriverEnabled()
        {
            return IsYoungDriverFit == true;
        }

        public VehicleFactoryKey GetFactoryKey()
        {
            return new VehicleFactoryKey { BrandCode = BrandCode, ModelCode = ModelCode, VersionCode = VersionCode };
        }

        public String VehicleImageSizeAsString(Int32 order, ImageSizeVersions version)
        {
            return order >= 1 && order <= ImagesCount ? ImageSizes.Box(version) : null;
        }
    }
}
