/*
 * Contract for reading vehicle stock as Transport lists, single Transport records, summaries, path
 * maps and filter text. Most calls take an optional VehiclesType and a switch for filtering stock
 * by dealer policies, defaulting to null and false, and several also take an onlyMotorCycles
 * switch. GetStockSummary works on a list the caller already holds, such as the result of
 * GetStockFilteredDTO or GetAllVehicles.
 */
using Zalrador.Core.Services.Financial;
using Zalrador.Core.Services.Images;
using Zalrador.Core.Services.Vehicles;
using ZalraDor.Utility.Const;
using ZalraDor.Utility.model;
using System.Collections.Generic;

namespace ZalraDor.Utility.service
{
	public interface ITwinService
	{
		string FiltersParametersToString(FiltersDTO filters, bool onlyForH1Tags = false, VehiclesType? vehiclesType = null);

		List<Transport> GetAllVehicles(bool includeNewVehicles = true, bool includeAllAccessories = false, bool filterStockWithDealerPolicies = false, bool onlyMotorCycles = false);

		Dictionary<string, MapPathInfo> GetPathSegmentsMap(bool includeNewVehicles = true, bool includeAllAccessories = false, bool filterStockWithDealerPolicies = false, bool onlyMotorCycles = false, VehiclesType? vehiclesType = null);

		
		/// <summary>
		/// Returns at most max transports, eight unless given, related to the one identified by
		/// sameVehicleUID, with the boolean switches choosing the matching criteria.
		/// </summary>
		List<Transport> GetSameTransports(long sameVehicleUID,
													  int max = 8,
													  string onlyMacroUsageCode = "",
													  bool sameBodyCode = false,
													  bool sameBodyNearPrice = true,
													  bool sameBodyAndFuel = false,
													  bool sameBodyAndTransmission = false,
													  bool SameBody = false,
													  bool onlyNearPrive = false,
													  bool randomVehicle = false, bool onlyWithPhoto = false, bool onlyMotorCycles = false, bool applyScarcicty = false, bool filterStockWithDealerPolicies = false, VehiclesType? vehiclesType = null);
		
		/// <summary>
		/// The filter argument is required, while financialParams defaults to null and ordering to
		/// OrderExtendedType.None.
		/// </summary>
		List<Transport> GetStockFilteredDTO(FiltersDTO filter, bool filterStockWithDealerPolicies = false, bool separatesVehiclesFromVic = false, List<PresetParameters> financialParams = null, bool includeAccessories = false, bool onlyMotorCycles = false, bool applyScarcicty = false, VehiclesType? vehiclesType = null, OrderExtendedType orderExtended = OrderExtendedType.None);

		StockSummaryDTO GetStockSummary(List<Transport> stock, FiltersDTO filters = null, bool slider = false, bool filterStockWithDealerPolicies = false, bool separatesVehiclesFromVic = false, List<PresetParameters> financialParams = null, bool onlyMotorCycles = false, bool applyScarcicty = false, bool isDWSFordStock = true, VehiclesType? vehiclesType = null);

		Transport GetTransport(long uid, bool filterStockWithDealerPolicies = false, bool isMotorCycle = false, VehiclesType? vehiclesType = null);

		Transport GetTransportSold(long uid, VehiclesType? vehiclesType = null);

		bool ClearVehiclesCache();
	}
}
