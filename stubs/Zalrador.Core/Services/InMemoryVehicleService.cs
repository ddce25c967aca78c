// Stand-in for Zalrador.Core, which this repository does not hold: the car stock source over a
// list held in memory; a car is sold when DateSold is set.
using System;
using System.Collections.Generic;
using Zalrador.Core.Data.Models;
using Zalrador.Core.Interfaces;
using Zalrador.Core.Services.Financial;

namespace Zalrador.Core.Services.Vehicles
{
    // Inside this namespace the plain name would mean the sibling namespace Services.Vehicle.
    using Vehicle = Zalrador.Core.Data.Models.Vehicle;

    public class InMemoryVehicleService : InMemoryStock<Vehicle>, IVehicleService
    {
        public InMemoryVehicleService(IEnumerable<Vehicle> stock) : base(stock)
        {
        }

        protected override StockItem Describe(Vehicle x)
        {
            return new StockItem
            {
                UID = x.UID,
                Live = !x.DateSold.HasValue,
                Vic = string.Equals(x.VehicleType, "R", StringComparison.OrdinalIgnoreCase),
                Promo = x.IsPromo == "S",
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

        public Dictionary<string, MapPathInfo> GetPathSegmentsMap(bool includeNewVehicles, bool includeAllAccessories, bool filterStockWithDealerPolicies, bool onlyMotorCycles)
        {
            return PathSegments(includeNewVehicles);
        }

        public List<Vehicle> GetStockFilteredDTO(FiltersDTO filter, bool filterStockWithDealerPolicies, bool separatesVehiclesFromVic, List<PresetParameters> financialParams, bool includeAccessories, bool onlyMotorCycles, bool applyScarcicty, OrderExtendedType orderExtended)
        {
            return Filtered(filter, separatesVehiclesFromVic);
        }

        public StockSummaryDTO GetStockSummary(List<Vehicle> stock, FiltersDTO filters, bool slider, bool filterStockWithDealerPolicies, bool separatesVehiclesFromVic, List<PresetParameters> financialParams, bool onlyMotorCycles, bool applyScarcicty)
        {
            return Summary(stock, filters, separatesVehiclesFromVic);
        }

        public Vehicle GetVehicle(long uid, bool filterStockWithDealerPolicies, bool isMotorCycle)
        {
            return Find(uid, true);
        }

        public Vehicle GetVehicleSold(long uid)
        {
            return Find(uid, false);
        }

        public List<Vehicle> GetSameVehicles(long sameVehicleUID, int max, string onlyMacroUsageCode, bool sameBodyCode, bool sameBodyNearPrice, bool sameBodyAndFuel, bool sameBodyAndTransmission, bool SameBody, bool onlyNearPrive, bool randomVehicle, bool onlyWithPhoto, bool onlyMotorCycles, bool applyScarcicty, bool filterStockWithDealerPolicies)
        {
            return Same(sameVehicleUID, max, onlyMacroUsageCode, sameBodyCode, sameBodyNearPrice, sameBodyAndFuel, sameBodyAndTransmission, SameBody, onlyNearPrive, onlyWithPhoto);
        }

        public List<Vehicle> GetAllVehicles(bool includeNewVehicles, bool includeAllAccessories, bool filterStockWithDealerPolicies, bool onlyMotorCycles)
        {
            return All(includeNewVehicles);
        }

        public bool ClearVehiclesCache(bool all)
        {
            return true;
        }
    }
}
