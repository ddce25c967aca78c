// Stand-in for Zalrador.Core, which this repository does not hold: the motorcycle stock source
// over a list held in memory; only motorcycles in State.Live are on sale.
using System.Collections.Generic;
using Zalrador.Core.Data.Models;
using Zalrador.Core.Interfaces;
using Zalrador.Core.Services.Financial;

namespace Zalrador.Core.Services.Vehicles
{
    public class InMemoryMotorCycleService : InMemoryStock<MotorCycle>, IMotorCycleService
    {
        public InMemoryMotorCycleService(IEnumerable<MotorCycle> stock) : base(stock)
        {
        }

        protected override StockItem Describe(MotorCycle x)
        {
            return new StockItem
            {
                UID = x.UID,
                Live = x.State == State.Live,
                Promo = x.IsPromo,
                Usage = x.MacroUsageCode,
                Brand = x.Brand,
                Model = x.Model,
                BodyStyle = x.BodyStyle,
                Fuel = x.Fuel,
                Transmission = x.Transmission,
                Price = x.SalePrice,
                HasPhoto = x.HasPhoto
            };
        }

        public Dictionary<string, MapPathInfo> GetPathSegmentsMap()
        {
            return PathSegments(true);
        }

        public List<MotorCycle> GetStockFilteredDTO(FiltersDTO filter)
        {
            return Filtered(filter, false);
        }

        public StockSummaryDTO GetStockSummary(List<MotorCycle> stock, FiltersDTO filters, bool slider, bool isDWSFordStock, List<PresetParameters> financialParams)
        {
            return Summary(stock, filters, false);
        }

        public MotorCycle GetVehicle(long uid)
        {
            return Find(uid, true);
        }

        public List<MotorCycle> GetSameVehicles(long sameVehicleUID, int max, string onlyMacroUsageCode, bool sameBodyCode, bool sameBodyNearPrice, bool sameBodyAndFuel, bool sameBodyAndTransmission, bool SameBody, bool onlyNearPrive, bool randomVehicle, bool onlyWithPhoto)
        {
            return Same(sameVehicleUID, max, onlyMacroUsageCode, sameBodyCode, sameBodyNearPrice, sameBodyAndFuel, sameBodyAndTransmission, SameBody, onlyNearPrive, onlyWithPhoto);
        }

        public List<MotorCycle> GetAllVehicles(bool includeNewVehicles)
        {
            return All(includeNewVehicles);
        }
    }
}
