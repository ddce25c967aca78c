// Stand-in for Zalrador.Core, which this repository does not hold: a motorcycle of the stock, with
// the members that ZalraDor.Utility reads.
using System;
using System.Collections.Generic;
using Zalrador.Core.Services.Images;

namespace Zalrador.Core.Data.Models
{
    public class MotorCycle
    {
        public Int64 UID { get; set; }
        public State State { get; set; }
        public String VehicleType { get; set; }
        public String MacroUsageCode { get; set; }
        public Int32? UsageTypeCode { get; set; }
        public String Brand { get; set; }
        public String Model { get; set; }
        public String Version { get; set; }
        public Single? BrandCode { get; set; }
        public Single? ModelCode { get; set; }
        public Single? VersionCode { get; set; }
        public String BodyStyle { get; set; }
        public String Fuel { get; set; }
        public String Transmission { get; set; }
        public Boolean IsPromo { get; set; }
        public Double RetailPrice { get; set; }
        public Double SalePrice { get; set; }
        public Boolean? ClaimableVAT { get; set; }
        public DateTime? RegistrationDate { get; set; }
        public Int32 Km { get; set; }
        public DateTime? LastUpdate { get; set; }
        public DateTime? InsertionDate { get; set; }
        public Int32 ImagesCount { get; set; }
        public Boolean HasPhoto { get; set; }
        public String ChassisID { get; set; }
        public String LicensePlate { get; set; }
        public String LicenseCode { get; set; }
        public String License { get; set; }
        public Int32? Mass { get; set; }
        public Int32 CilynderCapacity { get; set; }
        public Single? KWPower { get; set; }
        public Single? HP { get; set; }
        public String EmissionClass { get; set; }
        public Int32? EmissionClassCode { get; set; }
        public Int32? Owners { get; set; }
        public String Notes { get; set; }
        public String Description { get; set; }
        public String Colour { get; set; }
        public String ColourClass { get; set; }
        public String Warranty { get; set; }
        public Int32? WarrantyCode { get; set; }
        public Int32 CodConc { get; set; }
        public String DossierID { get; set; }
        public String CodiceEurotax { get; set; }
        public List<String> StandardAccessories { get; set; }
        public List<String> OptionalAccessories { get; set; }
        public List<String> FreeAccessories { get; set; }

        public Boolean IsYoungDriverEnabled()
        {
            return KWPower <= 35;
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
