/*
 * Checks TwinService, which answers stock questions from a car service and a motorcycle service,
 * and TwinImageService, which does the same for images. A VehiclesType argument picks the source.
 * Without one, results from both sources are combined, and single lookups and summaries follow
 * fixed rules for which source answers first. The image tests seed one image in each store and
 * check which store each type reaches.
 */
using System.Linq;
using Xunit;
using Zalrador.Core.Data.Models;
using Zalrador.Core.Services.Images;
using Zalrador.Core.Services.Vehicles;
using ZalraDor.Utility.Const;
using ZalraDor.Utility.service;
using ZalraDor.Utility.util;

namespace ZalraDor.Utility.Tests
{
    public class TwinServiceTests
    {
        private readonly TwinService _twin = Stock.Twin();

        [Fact]
        public void StockSearchAsksTheSourceTheTypePicks()
        {
            var newOnes = TransportsUtility.GetFiltersDTO(newTransports: true);

            // With no type, filtered results list the cars before the motorcycle, while
            // GetAllVehicles lists 101 first. Neither includes sold 5 or 102.
            Assert.Equal(new long[] { 1, 3, 101 }, _twin.GetStockFilteredDTO(newOnes).Select(x => x.UID));
            Assert.Equal(new long[] { 101 }, _twin.GetStockFilteredDTO(newOnes, vehiclesType: VehiclesType.Moto).Select(x => x.UID));
            Assert.Equal(new long[] { 1, 3 }, _twin.GetStockFilteredDTO(newOnes, vehiclesType: VehiclesType.Auto).Select(x => x.UID));
            Assert.Equal(new long[] { 101, 1, 2, 3, 4 }, _twin.GetAllVehicles().Select(x => x.UID));
        }

        [Fact]
        public void StockSummaryCountsOnlyTheKindAsked()
        {
            var carsFirst = _twin.GetStockFilteredDTO(new FiltersDTO());

            // The summary counts only the kind asked for: motorcycle 101 alone, or with the used
            // filter car 2 alone.
            Assert.Equal(1, _twin.GetStockSummary(carsFirst, vehiclesType: VehiclesType.Moto).Count);
            Assert.Equal(1, _twin.GetStockSummary(carsFirst, TransportsUtility.GetFiltersDTO(usedTransports: true)).Count);
        }

        [Fact]
        public void StockSummaryWithNoTypeFollowsTheFirstItem()
        {
            // With no type, the summary takes its kind from the first item. GetAllVehicles starts
            // with 101 and counts 1; the filtered list starts with a car and counts the 4 live
            // cars.
            Assert.Equal(1, _twin.GetStockSummary(_twin.GetAllVehicles()).Count);
            Assert.Equal(4, _twin.GetStockSummary(_twin.GetStockFilteredDTO(new FiltersDTO())).Count);
        }

        [Fact]
        public void OneTransportLiveOrSold()
        {
            Assert.Equal(VehiclesType.Moto, _twin.GetTransport(101).VehiclesType);
            Assert.Equal("Golf", _twin.GetTransport(4).Model);
            // Sold car 5 is reached through GetTransportSold, and its DateSold is kept.
            Assert.NotNull(_twin.GetTransportSold(5).DateSold);
        }

        [Fact]
        public void GetTransportTriesTheMotorcycleFirstThenFallsBackToTheCar()
        {
            var twin = new TwinService(
                new InMemoryVehicleService(new[] { new Vehicle { UID = 7, VehicleType = "U", Brand = "Fiat" } }),
                new InMemoryMotorCycleService(new[] { new MotorCycle { UID = 7, State = State.Live, Brand = "Honda" } }));

            // UID 7 exists in both stores. With no type the motorcycle comes back, unlike
            // Transport, where the car wins, and Auto asks the car store. Asking for motorcycle 1,
            // which does not exist, falls back to car 1.
            Assert.Equal("Honda", twin.GetTransport(7).Brand);
            Assert.Equal("Fiat", twin.GetTransport(7, vehiclesType: VehiclesType.Auto).Brand);
            Assert.Equal("Fiat", Stock.Twin().GetTransport(1, vehiclesType: VehiclesType.Moto).Brand);
        }

        [Fact]
        public void SameTransportsComeFromTheSourceTheTypePicks()
        {
            // For car 1 only car 3 comes back, not car 1 itself or used car 2; with the Moto type
            // nothing comes back.
            Assert.Equal(new long[] { 3 }, _twin.GetSameTransports(1).Select(x => x.UID));
            Assert.Empty(_twin.GetSameTransports(1, vehiclesType: VehiclesType.Moto));
        }

        [Fact]
        public void PageMapAndFilterTextByType()
        {
            // Map keys are the lowercase brand and model with spaces turned into hyphens, as in
            // honda/cb-500. The map holds only cars unless Moto is asked for.
            Assert.Equal("Panda", _twin.GetPathSegmentsMap()["fiat/panda"].Model);
            Assert.False(_twin.GetPathSegmentsMap().ContainsKey("honda"));
            Assert.Equal("Honda", _twin.GetPathSegmentsMap(vehiclesType: VehiclesType.Moto)["honda/cb-500"].Brand);
            Assert.Equal("Fiat used promo", _twin.FiltersParametersToString(TransportsUtility.GetFiltersDTO(usedTransports: true, soloInPromo: true, brand: "Fiat")));
        }

        [Fact]
        public void ClearVehiclesCacheAnswersForTheCarSource()
        {
            Assert.True(_twin.ClearVehiclesCache());
        }
    }

    public class TwinImageServiceTests
    {
        private readonly TwinImageService _images;

        /// <summary>
        /// The car store holds image 11 for vehicle 1 with bytes 1, 2, 3; the motorcycle store
        /// holds image 12 for vehicle 101 with one byte. Both are order 1.
        /// </summary>
        public TwinImageServiceTests()
        {
            var cars = new InMemoryVehicleImageService();
            cars.Add(new VehicleImageDTO { IDImage = 11, IDVehicle = 1, ImageOrder = 1, MimeType = "image/jpeg" }, new byte[] { 1, 2, 3 });
            var motos = new InMemoryMotorCycleImageService();
            motos.Add(new MotorCycleImageDTO { IDImage = 12, IDVehicle = 101, ImageOrder = 1, MimeType = "image/png" }, new byte[] { 9 });
            _images = new TwinImageService(cars, motos);
        }

        [Fact]
        public void MotorcycleImagesComeFromTheMotorcycleStore()
        {
            Assert.Equal(new byte[] { 9 }, _images.VehicleImage(101, 1, ImageSizeVersions.Large, VehiclesType.Moto));
            var info = _images.VehicleImageInfo(101, 1, ImageSizeVersions.Small, VehiclesType.Moto);
            Assert.Equal("12", info.IDImage);
            Assert.Equal("image/png", info.MimeType);
            // The one-byte image still gives 640x480 for Medium, so the size text follows the size
            // asked for, not the stored bytes.
            Assert.Equal("640x480", _images.VehicleImageSizeAsString(101, 1, ImageSizeVersions.Medium, VehiclesType.Moto));
            // Without a type the car store is asked, and it has no vehicle 101, so the result is
            // null.
            Assert.Null(_images.VehicleImage(101, 1, ImageSizeVersions.Large));
        }

        [Fact]
        public void AutoVicAndNoTypeReachTheCarStore()
        {
            // Vic reaches the car store, just as Auto does.
            Assert.Equal(new byte[] { 1, 2, 3 }, _images.VehicleImage(1, 1, ImageSizeVersions.Small, VehiclesType.Vic));
            Assert.Equal("image/jpeg", _images.VehicleImageInfo(1, 1, ImageSizeVersions.Small, VehiclesType.Vic).MimeType);
            Assert.Equal("11", _images.VehicleImageInfo(1, 1, ImageSizeVersions.Small).IDImage);
            Assert.Equal("1024x768", _images.VehicleImageSizeAsString(1, 1, ImageSizeVersions.Large, VehiclesType.Auto));
            // The motorcycle store has no vehicle 1, so asking with Moto gives null.
            Assert.Null(_images.VehicleImageSizeAsString(1, 1, ImageSizeVersions.Large, VehiclesType.Moto));
        }
    }
}
