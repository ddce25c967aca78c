/*
 * Exercises TransportsUtility over the shared stock. Featured transports are picked from chosen
 * UIDs, brand and model pairs, brands and extra conditions, filled up to a count, and paired with
 * page counts. Other tests build a FiltersDTO from page flags, compute usage and discount
 * statistics, and list the filter properties that differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Xunit;
using Zalrador.Core.Services.Vehicles;
using ZalraDor.Utility.Const;
using ZalraDor.Utility.model;
using ZalraDor.Utility.service;
using ZalraDor.Utility.util;

namespace ZalraDor.Utility.Tests
{
    public class TransportsUtilityTests
    {
        private readonly TwinService _twin = Stock.Twin();
        /// <summary>
        /// The mixed case is deliberate: the Fiat Pandas still match, so brand and model compare
        /// without regard to case.
        /// </summary>
        private static readonly List<Tuple<string, string>> Panda = new List<Tuple<string, string>> { Tuple.Create("fiat", "PANDA") };

        [Fact]
        public void FeaturedTransportsJoinChosenAndMatchingStockWithStats()
        {
            // Fuel IBRIDA keeps Pandas 1 and 2. The predicate drops motorcycle 101 even though it
            // was chosen, and the count of 1 leaves only UID 1. The counts of 2 new and 1 used
            // match cars 1 and 3 against car 2, so 101 is not counted.
            var result = TransportsUtility.SetFeatureTransportAndTransportStatsViewModel(_twin, new List<long> { 101 }, TransportsUtility.GetFiltersDTO(), Panda,
                new List<string> { "Fiat" }, 1, fuels: new List<string> { "IBRIDA" },
                predicates: new List<Func<Transport, bool>> { t => t.VehiclesType != VehiclesType.Moto });

            Assert.Equal(new long[] { 1 }, result.transports.Select(x => x.UID));
            Assert.Equal(2, result.CountNew);
            Assert.Equal(1, result.CountUsed);
        }

        [Fact]
        public void FallbackToFilteredStockOnlyForANonDefaultFilter()
        {
            var none = new List<Tuple<string, string>> { Tuple.Create("BMW", "X1") };

            // Nothing matches BMW X1. With the used filter the result falls back to the live used
            // stock, which is car 2 because 102 is sold. The all-false default filter gives
            // nothing.
            Assert.Equal(new long[] { 2 }, TransportsUtility.SetFeatureTransport(_twin, null, TransportsUtility.GetFiltersDTO(usedTransports: true), none, null, 8).Select(x => x.UID));
            Assert.Empty(TransportsUtility.SetFeatureTransport(_twin, null, new FiltersDTO(), none, null, 8));
        }

        [Fact]
        public void MembersNotNullOrEmptyDropBlankTextAndZeroNumbers()
        {
            // t is never assigned; the lambdas only point at the Transport member to check.
            Transport t = null;
            var fiat = new List<string> { "fiat" };

            var withNotes = TransportsUtility.SetFeatureTransport(_twin, null, new FiltersDTO(), null, fiat, 8, membersNotNullOrEmpty: new List<Expression<Func<object>>> { () => t.Notes });
            var scarce = TransportsUtility.SetFeatureTransport(_twin, null, new FiltersDTO(), null, fiat, 8, membersNotNullOrEmpty: new List<Expression<Func<object>>> { () => t.Scarcity });

            // Car 2's space-only notes and car 3's missing notes are dropped. For Scarcity, car
            // 1's zero is dropped, which leaves 2 and 3.
            Assert.Equal(new long[] { 1 }, withNotes.Select(x => x.UID));
            Assert.Equal(new long[] { 2, 3 }, scarce.Select(x => x.UID));
        }

        [Fact]
        public void NoFillTakesModelsOnlyAndPutsOneOfEachVersionFirst()
        {
            var result = TransportsUtility.SetFeatureTransportAndTransportStatsViewModelNoFill(_twin, new List<long> { 4 }, new FiltersDTO(), Panda,
                new List<string> { "Honda" }, 3);

            // Chosen UID 4 comes first, then one car for each Panda version: 1 (Hybrid) and 3
            // (Easy). The second Hybrid, car 2, is cut by the count of 3, and the Honda brand adds
            // no motorcycle. With uniqueFirst off and room for 8, the Pandas stay in stock order.
            Assert.Equal(new long[] { 4, 1, 3 }, result.transports.Select(x => x.UID));
            Assert.Equal(1, result.CountKm0);
            Assert.Equal(new long[] { 4, 1, 2, 3 }, TransportsUtility.SetFeatureTransportNoFill(_twin, new List<long> { 4 }, new FiltersDTO(), Panda, null, 8, uniqueFirst: false).Select(x => x.UID));
        }

        [Fact]
        public void FiltersFromPageFlagsTurnOnAllUsagesWhenNoneIsSet()
        {
            var used = TransportsUtility.GetFiltersDTO(usedTransports: true, isVic: true, brand: " ");
            var all = TransportsUtility.GetFiltersDTO(soloInPromo: true, brand: "Fiat");

            Assert.True(used.usedvehicles && used.vic);
            Assert.False(used.newvehicles || used.km0);
            // Only the usage flags asked for are set, and a blank brand becomes null.
            Assert.Null(used.brand);
            // When no usage flag is set, promo alone turns on new, used and km 0.
            Assert.True(all.newvehicles && all.usedvehicles && all.km0 && all.promo);
            Assert.Equal("Fiat", all.brand);
        }

        [Fact]
        public void StatisticsCountUsagesAndFindTheBestDiscountOnNew()
        {
            var stats = TransportsUtility.GetStatisticsOnTransportModel(_twin.GetAllVehicles());

            // The live stock has 1, 3 and 101 as new, 2 as used and 4 as km 0; sold 5 and 102 are
            // not in GetAllVehicles.
            Assert.Equal(3, stats.CountNew);
            Assert.Equal(1, stats.CountUsed);
            Assert.Equal(1, stats.CountKm0);
            Assert.Equal(-7d, stats.BestDiscountOnNew);
            Assert.Equal(0d, TransportsUtility.GetStatisticsOnTransportModel(new List<Transport>()).BestDiscountOnNew);
            // GetDifferences names only the properties whose values differ between the two
            // filters.
            Assert.Equal(new[] { "usedvehicles" }, TransportsUtility.GetDifferences(new FiltersDTO { usedvehicles = true }, new FiltersDTO()).Select(p => p.Name));
        }
    }
}
