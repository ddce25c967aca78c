/*
 * Sends each stock query to either the motorcycle service or the general vehicle service, chosen
 * mostly by the optional VehiclesType argument. Every returned item is wrapped in a
 * model.Transport, so callers get one element type. Both services are injected once in the
 * constructor and held read-only, and no other state is kept. GetStockFilteredDTO and
 * GetAllVehicles can merge results from both services with LINQ Union. GetTransport tries the
 * motorcycle service first and falls back to the vehicle service. Flags such as
 * filterStockWithDealerPolicies reach only the vehicle service.
 */
using Zalrador.Core.Data.Models;
using Zalrador.Core.Interfaces;
using Zalrador.Core.Services.Financial;
using Zalrador.Core.Services.Vehicles;
using ZalraDor.Utility.Const;
using System.Collections.Generic;
using System.Linq;


namespace ZalraDor.Utility.service
{
    public class TwinService : ITwinService
    {
        private readonly IVehicleService _vehicleService;
        private readonly IMotorCycleService _motoService;


        public TwinService(IVehicleService vehicleService, IMotorCycleService motoService)
        {
            _vehicleService = vehicleService;
            _motoService = motoService;
        }

        /// <summary>
        /// Only VehiclesType.Moto switches to the motorcycle map, which takes no flags; null or any
        /// other type uses the vehicle service with all four flags.
        /// </summary>
        public Dictionary<string, MapPathInfo> GetPathSegmentsMap(bool includeNewVehicles = true, bool includeAllAccessories = false, bool filterStockWithDealerPolicies = false, bool onlyMotorCycles = false, VehiclesType? vehiclesType = null)
        {
            if (vehiclesType == VehiclesType.Moto)
            {
                return _motoService.GetPathSegmentsMap();
            }
            return _vehicleService.GetPathSegmentsMap(includeNewVehicles, includeAllAccessories, filterStockWithDealerPolicies, onlyMotorCycles);
        }
        /// <summary>
        /// The motorcycle service receives only the filter; every other argument applies to the
        /// vehicle service alone.
        /// </summary>
        public List<model.Transport> GetStockFilteredDTO(FiltersDTO filter, bool filterStockWithDealerPolicies = false, bool separatesVehiclesFromVic = false, List<PresetParameters> financialParams = null, bool includeAccessories = false, bool onlyMotorCycles = false, bool applyScarcicty = false, VehiclesType? vehiclesType = null, OrderExtendedType orderExtended = OrderExtendedType.None)
        {
            if (vehiclesType != null)
            {
                if (vehiclesType == VehiclesType.Moto)
                {
                    return _motoService.GetStockFilteredDTO(filter).Select(x => new model.Transport(x)).ToList();
                }
                else
                {
                    return _vehicleService.GetStockFilteredDTO(filter, filterStockWithDealerPolicies, separatesVehiclesFromVic, financialParams, includeAccessories, onlyMotorCycles, applyScarcicty, orderExtended).Select(x => new model.Transport(x)).ToList();
                }
            }
            else
            {
                // With no type given, both services are queried with the same filter; vehicle
                // items come first and Union removes later items that Transport's default equality
                // treats as duplicates.
                return _vehicleService.GetStockFilteredDTO(filter, filterStockWithDealerPolicies, separatesVehiclesFromVic, financialParams, includeAccessories, onlyMotorCycles, applyScarcicty, orderExtended).Select(x => new model.Transport(x)).Union(_motoService.GetStockFilteredDTO(filter).Select(x => new model.Transport(x))).ToList();
            }

        }
        /// <summary>
        /// Unwraps the Transport list back to each service's own item type before summarising.
        /// </summary>
        public StockSummaryDTO GetStockSummary(List<model.Transport> stock, FiltersDTO filters = null, bool slider = false, bool filterStockWithDealerPolicies = false, bool separatesVehiclesFromVic = false, List<PresetParameters> financialParams = null, bool onlyMotorCycles = false, bool applyScarcicty = false, bool isDWSFordStock = true, VehiclesType? vehiclesType = null)
        {
            // The Moto path is taken when it is requested or when the first item is a motorcycle,
            // so a mixed list is judged by its first element alone; an empty list with a null type
            // takes the vehicle path.
            if (vehiclesType == VehiclesType.Moto || stock.FirstOrDefault()?.VehiclesType == VehiclesType.Moto)
            {
                // Items without a motorcycle are dropped here, just as items without a vehicle are
                // dropped on the vehicle path below.
                var motos = stock.Where(x => x._motorCycle != null).Select(x => x._motorCycle).ToList();
                return _motoService.GetStockSummary(motos, filters, slider, isDWSFordStock, financialParams);
            }
            var vehicles = stock.Where(x => x._vehicle != null).Select(x => x._vehicle).ToList();
            return _vehicleService.GetStockSummary(vehicles, filters, slider, filterStockWithDealerPolicies, separatesVehiclesFromVic, financialParams, onlyMotorCycles, applyScarcicty);
        }
        /// <summary>
        /// For null or Moto the motorcycle lookup runs first, and if it yields no motorcycle the
        /// same uid is looked up as a vehicle. For example, Car skips straight to the vehicle
        /// service.
        /// </summary>
        public model.Transport GetTransport(long uid, bool filterStockWithDealerPolicies = false, bool isMotorCycle = false, VehiclesType? vehiclesType = null)
        {
            model.Transport transport = null;
            if (vehiclesType == null || vehiclesType == VehiclesType.Moto)
            {
                transport = new model.Transport(_motoService.GetVehicle(uid));
            }
            if (transport == null || transport._motorCycle == null)
            {
                transport = new model.Transport(_vehicleService.GetVehicle(uid, filterStockWithDealerPolicies, isMotorCycle));
            }
            return transport;
        }
        /// <summary>
        /// Moto goes to the motorcycle service without onlyMotorCycles, applyScarcicty or
        /// filterStockWithDealerPolicies; any other value, including null, uses the vehicle service
        /// only.
        /// </summary>
        public List<model.Transport> GetSameTransports(long sameVehicleUID, int max = 8, string onlyMacroUsageCode = "", bool sameBodyCode = false, bool sameBodyNearPrice = true, bool sameBodyAndFuel = false, bool sameBodyAndTransmission = false, bool SameBody = false, bool onlyNearPrive = false, bool randomVehicle = false, bool onlyWithPhoto = false, bool onlyMotorCycles = false, bool applyScarcicty = false, bool filterStockWithDealerPolicies = false, VehiclesType? vehiclesType = null)
        {
            if (vehiclesType == VehiclesType.Moto)
            {
                return _motoService.GetSameVehicles(sameVehicleUID, max, onlyMacroUsageCode, sameBodyCode, sameBodyNearPrice, sameBodyAndFuel, sameBodyAndTransmission, SameBody, onlyNearPrive, randomVehicle, onlyWithPhoto).Select(x => new model.Transport(x)).ToList();
            }
            return _vehicleService.GetSameVehicles(sameVehicleUID, max, onlyMacroUsageCode, sameBodyCode, sameBodyNearPrice, sameBodyAndFuel, sameBodyAndTransmission, SameBody, onlyNearPrive, randomVehicle, onlyWithPhoto, onlyMotorCycles, applyScarcicty, filterStockWithDealerPolicies).Select(x => new model.Transport(x)).ToList();
        }
        /// <summary>
        /// Sold lookups go through the vehicle service whatever vehiclesType is.
        /// </summary>
        public model.Transport GetTransportSold(long uid, VehiclesType? vehiclesType = null)
        {
            return new model.Transport(_vehicleService.GetVehicleSold(uid));
        }
        public string FiltersParametersToString(FiltersDTO filters, bool onlyForH1Tags = false, VehiclesType? vehiclesType = null)
        {
            if (vehiclesType == VehiclesType.Moto)
            {
                return _motoService.FiltersParametersToString(filters, onlyForH1Tags);
            }
            return _vehicleService.FiltersParametersToString(filters, onlyForH1Tags);
        }
        /// <summary>
        /// Always merges both services starting from an empty list: motorcycles first, then
        /// vehicles, with Union dropping duplicates by default equality. includeNewVehicles goes to
        /// both services, and the other flags go only to the vehicle service.
        /// </summary>
        public List<model.Transport> GetAllVehicles(bool includeNewVehicles = true, bool includeAllAccessories = false, bool filterStockWithDealerPolicies = false, bool onlyMotorCycles = false)
        {
            return new List<model.Transport>()
            .Union(_motoService.GetAllVehicles(includeNewVehicles).Select(x => new model.Transport(x)))
            .Union(_vehicleService.GetAllVehicles(includeNewVehicles, includeAllAccessories, filterStockWithDealerPolicies, onlyMotorCycles).Select(x => new model.Transport(x))).ToList();
        }
        /// <summary>
        /// Only the vehicle service's cache clear is called, and its boolean result is returned
        /// unchanged.
        /// </summary>
        public bool ClearVehiclesCache()
        {
            return _vehicleService.ClearVehiclesCache(false);
        }
    }
}
