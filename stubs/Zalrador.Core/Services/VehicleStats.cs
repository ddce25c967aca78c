// Stand-in for Zalrador.Core, which this repository does not hold: the counts of a stats page.
namespace Zalrador.Core.Services.Vehicle
{
    public abstract class AVehicleStatsViewModel
    {
        public int CountNew { get; set; }
        public int CountUsed { get; set; }
        public int CountKm0 { get; set; }
        public double BestDiscountOnNew { get; set; }
    }
}
