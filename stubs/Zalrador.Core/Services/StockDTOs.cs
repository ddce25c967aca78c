// Stand-in for Zalrador.Core, which this repository does not hold: the stock filter and the
// shapes of the stock answers.
namespace Zalrador.Core.Services.Vehicles
{
    public class FiltersDTO
    {
        public bool newvehicles { get; set; }
        public bool usedvehicles { get; set; }
        public bool km0 { get; set; }
        public bool vic { get; set; }
        public bool promo { get; set; }
        public string brand { get; set; }
    }

    public class MapPathInfo
    {
        public string Brand { get; set; }
        public string Model { get; set; }
    }

    public class StockSummaryDTO
    {
        public int Count { get; set; }
    }

    public enum OrderExtendedType
    {
        None
    }
}
