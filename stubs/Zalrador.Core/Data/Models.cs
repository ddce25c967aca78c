// Stand-in for Zalrador.Core, which this repository does not hold: the smaller stock models.
using System;

namespace Zalrador.Core.Data.Models
{
    public enum State
    {
        Live,
        Reserved,
        Sold
    }

    public class VehicleAccessory
    {
        public String Description { get; set; }
    }

    public class VehicleFactoryKey
    {
        public Single? BrandCode { get; set; }
        public Single? ModelCode { get; set; }
        public Single? VersionCode { get; set; }
    }

    public class BidsData
    {
    }

    public class RentData
    {
    }

    public class FinancingData
    {
    }
}
