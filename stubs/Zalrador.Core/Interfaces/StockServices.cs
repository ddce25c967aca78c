// Stand-in for Zalrador.Core, which this repository does not hold: the car and motorcycle stock
// sources, with the calls ZalraDor.Utility makes.
using System.Collections.Generic;
using Zalrador.Core.Data.Models;
using Zalrador.Core.Services.Financial;
using Zalrador.Core.Services.Vehicles;

namespace Zalrador.Core.Interfaces
{
    public interface IVehicleService
    {
        Dictionary<string, MapPathInfo> GetPathSegmentsMap(bool includeNewVehicles, bool includeAllAccessories, bool filterStockWithDealerPolicies, bool onlyMotorCycles);

        List<Vehicle> GetStockFilteredDTO(FiltersDTO filter, bool filterStockWithDealerPolicies, bool separatesVehiclesFromVic, List<PresetParameters> financialParams, bool includeAccessories, bool onlyMotorCycles, bool applyScarcicty, OrderExtendedType orderExtended);

        StockSummaryDTO GetStockSummary(List<Vehicle> stock, FiltersDTO filters, bool slider, bool filterStockWithDealerPolicies, bool separatesVehiclesFromVic, List<PresetParameters> financialParams, bool onlyMotorCycles, bool applyScarcicty);

        Vehicle GetVehicle(long uid, bool filterStockWithDealerPolicies, bool isMotorCycle);

        Vehicle GetVehicleSold(long uid);

        List<Vehicle> GetSameVehicles(long sameVehicleUID, int max, string onlyMacroUsageCode, bool sameBodyCode, bool sameBodyNearPrice, bool sameBodyAndFuel, bool sameBodyAndTransmission, bool SameBody, bool onlyNearPrive, bool randomVehicle, bool onlyWithPhoto, bool onlyMotorCycles, bool applyScarcicty, bool filterStockWithDealerPolicies);

        string FiltersParametersToString(FiltersDTO filters, bool onlyForH1Tags);

        List<Vehicle> GetAllVehicles(bool includeNewVehicles, bool includeAllAccessories, bool filterStockWithDealerPolicies, bool onlyMotorCycles);

        bool ClearVehiclesCache(bool all);
    }

    public interface IMotorCycleService
    {
        Dictionary<string, MapPathInfo> GetPathSegmentsMap();

        List<MotorCycle> GetStockFilteredDTO(FiltersDTO filter);

        StockSummaryDTO GetStockSummary(List<MotorCycle> stock, FiltersDTO filters, bool slider, bool isDWSFordStock, List<PresetParameters> financialParams);

        MotorCycle GetVehicle(long uid);

        List<MotorCycle> GetSameVehicles(long sameVehicleUID, int max, string onlyMacroUsageCode, bool sameBodyCode, bool sameBodyNearPrice, bool sameBodyAndFuel, bool sameBodyAndTransmission, bool SameBody, bool onlyNearPrive, bool randomVehicle, bool onlyWithPhoto);

        string FiltersParametersToString(FiltersDTO filters, bool onlyForH1Tags);

        List<MotorCycle> GetAllVehicles(bool includeNewVehicles);
    }
}
