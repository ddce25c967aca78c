/*
 * Holds a view model that adds a public sequence of Transport items to the vehicle stats base.
 */
using Zalrador.Core.Data.Models;
using Zalrador.Core.Services.Vehicle;
using Zalrador.Core.Services.Vehicles;
using ZalraDor.Utility.Const;
using System.Collections.Generic;

namespace ZalraDor.Utility.model
{
    public class TransportStatsViewModel : AVehicleStatsViewModel
    {
        public IEnumerable<Transport> transports;
    }
}
