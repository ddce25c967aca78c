/*
 * Builds a small stock of four cars and two motorcycles in memory, with one stored image for car 1
 * and one for motorcycle 101. It wires those into a TwinService and a TwinImageService and prints
 * thirteen numbered lines, one per library feature. Every step after the setup reads the same
 * twin, images and filters objects. The Fiat filters are reused by the search, summary,
 * filter-text and featured steps, and Uids formats any list of transports as its UIDs in brackets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Zalrador.Core.Data.Models;
using Zalrador.Core.Services.Images;
using Zalrador.Core.Services.Vehicles;
using ZalraDor.Utility.Const;
using ZalraDor.Utility.model;
using ZalraDor.Utility.service;
using ZalraDor.Utility.util;

namespace ZalraDor.Utility.Example
{
    /// <summary>
    /// Starts the library over a small in-memory stock, as a dealer site would, and prints one line
    /// for each of its jobs.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            // The in-memory car source treats a car as live while DateSold has no value, as promo
            // when IsPromo equals "S", and as VIC when VehicleType is "R". That makes car 4 the
            // only sold car, car 1 the only promo car and car 3 the only VIC car. The usage codes
            // "nuova", "usata" and "km 0" are the exact strings the stock rules compare against.
            var cars = new List<Vehicle>
            {
                new Vehicle { UID = 1, VehicleType = "U", MacroUsageCode = "nuova", Brand = "Fiat", Model = "Panda", Version = "Hybrid", BodyStyle = "city car", Fuel = "Ibrida", SalePrice = 15000, RetailPrice = 16000, IsPromo = "S", ImagesCount = 1, HasPhoto = true },
                new Vehicle { UID = 2, VehicleType = "U", MacroUsageCode = "usata", Brand = "Fiat", Model = "Panda", Version = "Easy", BodyStyle = "city car", Fuel = "Benzina", SalePrice = 13000, RetailPrice = 14000, IsPromo = "N" },
                new Vehicle { UID = 3, VehicleType = "R", MacroUsageCode = "km 0", Brand = "Volkswagen", Model = "Golf", Version = "Life", BodyStyle = "berlina", Fuel = "Diesel", SalePrice = 24000, RetailPrice = 27000, IsPromo = "N" },
                new Vehicle { UID = 4, VehicleType = "U", MacroUsageCode = "usata", Brand = "Fiat", Model = "500", Version = "Dolcevita", BodyStyle = "city car", SalePrice = 9000, IsPromo = "N", DateSold = new DateTime(2026, 11, 2) }
            };
            // Both motorcycles are State.Live, so both are on sale, and only 101 is promo and has
            // an image. MotorCycle.IsYoungDriverEnabled tests KWPower <= 35, so 101, at exactly
            // 35, passes and 102, at 54, does not.
            var motorcycles = new List<MotorCycle>
            {
                new MotorCycle { UID = 101, State = State.Live, MacroUsageCode = "nuova", Brand = "Honda", Model = "CB 500", Version = "Hornet", SalePrice = 6000, RetailPrice = 6500, IsPromo = true, KWPower = 35, ImagesCount = 1, RegistrationDate = new DateTime(2025, 3, 15) },
                new MotorCycle { UID = 102, State = State.Live, MacroUsageCode = "usata", Brand = "Yamaha", Model = "MT-07", Version = "Pure", SalePrice = 5500, RetailPrice = 6000, KWPower = 54 }
            };
            // Image stores are keyed by the (IDVehicle, ImageOrder) pair, so this image is found
            // as vehicle 1, order 1.
            var carImages = new InMemoryVehicleImageService();
            // The in-memory store returns this same byte array whatever size version is asked for.
            carImages.Add(new VehicleImageDTO { IDImage = 11, IDVehicle = 1, ImageOrder = 1, MimeType = "image/jpeg", LastUpdate = DateTime.Today }, new byte[] { 1, 2, 3 });
            var motorcycleImages = new InMemoryMotorCycleImageService();
            // Stored under vehicle 101, order 1; its two bytes are what the store hands back for
            // any size.
            motorcycleImages.Add(new MotorCycleImageDTO { IDImage = 12, IDVehicle = 101, ImageOrder = 1, MimeType = "image/png", LastUpdate = DateTime.Today }, new byte[] { 9, 8 });

            // InMemoryStock copies each list with ToList, so adding to cars or motorcycles after
            // this line does not reach the services. Changing a vehicle object already in a list
            // still does.
            var twin = new TwinService(new InMemoryVehicleService(cars), new InMemoryMotorCycleService(motorcycles));
            var images = new TwinImageService(carImages, motorcycleImages);
            var filters = TransportsUtility.GetFiltersDTO(brand: "Fiat");
            // A single brand and model pair, passed unchanged to both featured calls below.
            var panda = new List<Tuple<string, string>> { Tuple.Create("Fiat", "Panda") };

            var honda = twin.GetTransport(101);
            // The transport is serialized with Json.NET only so the length of the resulting JSON
            // string can be printed.
            Console.WriteLine($"1 Transport: {honda.UID} is {honda.VehiclesType}, promo {honda.IsPromo}, registered {honda.RegistrationMonth}/{honda.RegistrationYear}, young driver {honda.IsYoungDriverEnabled()}, image {honda.VehicleUrlImage(1, ImageSizeVersions.Large)} ({honda.VehicleImageSizeAsString(1, ImageSizeVersions.Large)}), {JsonConvert.SerializeObject(honda).Length} chars of JSON");
            // The car store finds image 11 here because its key is the vehicle id and order pair
            // (1, 1).
            var image = images.VehicleImageInfo(1, 1, ImageSizeVersions.Small, VehiclesType.Auto);
            Console.WriteLine($"2 TransportImage: image {image.IDImage} of vehicle {image.IDVehicle}, order {image.ImageOrder}, {image.MimeType}");
            // An empty FiltersDTO sets no usage flag, promo or brand, so under the in-memory
            // Matches rule every live motorcycle qualifies.
            Console.WriteLine($"3 Stock search: Fiat {Uids(twin.GetStockFilteredDTO(filters))}; motorcycles {Uids(twin.GetStockFilteredDTO(new FiltersDTO(), vehiclesType: VehiclesType.Moto))}; all {Uids(twin.GetAllVehicles())}");
            // The stock from an empty filter is handed over to be counted against the Fiat
            // filters. The number printed is therefore the Fiat share of that list, not the result
            // of a new search.
            Console.WriteLine($"4 Stock summary: {twin.GetStockSummary(twin.GetStockFilteredDTO(new FiltersDTO()), filters).Count} Fiat cars in stock");
            var golf = twin.GetTransport(3);
            // Only car 4 has DateSold set, so it is the one car the sold lookup of the in-memory
            // source can find.
            var sold = twin.GetTransportSold(4);
            Console.WriteLine($"5 One transport: live {golf.Brand} {golf.Model} ({golf.VehiclesType}), sold {sold.Brand} {sold.Model} on {sold.DateSold:yyyy-MM-dd}");
            // Under the in-memory rules, SameBody only requires an equal BodyStyle. Among live
            // cars, only car 2 shares car 1's "city car", because car 4 is sold.
            Console.WriteLine($"6 Similar transports to 1: {Uids(twin.GetSameTransports(1, sameBodyNearPrice: false, SameBody: true))}");
            // Map keys are the brand, and the brand and model joined by "/", lowercased with
            // spaces turned into dashes. For example, "Fiat" and "Panda" give "fiat" and
            // "fiat/panda".
            Console.WriteLine($"7 Page map: {string.Join(", ", twin.GetPathSegmentsMap().Keys)} | {string.Join(", ", twin.GetPathSegmentsMap(vehiclesType: VehiclesType.Moto).Keys)}; filter text \"{twin.FiltersParametersToString(filters)}\"");
            // The in-memory car source returns true here without clearing anything.
            Console.WriteLine($"8 Stock cache cleared: {twin.ClearVehiclesCache()}");
            // Size strings come from ImageSizes.Box, which maps Small, Medium and Large to fixed
            // pixel boxes by enum position.
            Console.WriteLine($"9 Images: motorcycle 101 {images.VehicleImage(101, 1, ImageSizeVersions.Medium, VehiclesType.Moto).Length} bytes, {images.VehicleImageInfo(101, 1, ImageSizeVersions.Medium, VehiclesType.Moto).MimeType}, {images.VehicleImageSizeAsString(101, 1, ImageSizeVersions.Medium, VehiclesType.Moto)}; car 1 {images.VehicleImageSizeAsString(1, 1, ImageSizeVersions.Small)}");
            var featured = TransportsUtility.SetFeatureTransportAndTransportStatsViewModel(twin, new List<long> { 101 }, filters, panda, null, 4);
            Console.WriteLine($"10 Featured: {Uids(featured.transports)}; new {featured.CountNew}, used {featured.CountUsed}, km 0 {featured.CountKm0}, best discount on new {featured.BestDiscountOnNew}%");
            // Differs from the previous call in the method, in taking UID 3 instead of 101, and in
            // using empty filters instead of the Fiat ones.
            var noFill = TransportsUtility.SetFeatureTransportAndTransportStatsViewModelNoFill(twin, new List<long> { 3 }, new FiltersDTO(), panda, null, 4);
            Console.WriteLine($"11 Featured without fill: {Uids(noFill.transports)}; new {noFill.CountNew}, used {noFill.CountUsed}");
            var fromFlags = TransportsUtility.GetFiltersDTO(usedTransports: true, soloInPromo: true);
            Console.WriteLine($"12 Filters from flags: new {fromFlags.newvehicles}, used {fromFlags.usedvehicles}, km 0 {fromFlags.km0}, promo {fromFlags.promo}");
            var stats = TransportsUtility.GetStatisticsOnTransportModel(twin.GetAllVehicles());
            // GetDifferences compares the flag-built filters with a default FiltersDTO, and only
            // the names of the differing properties are printed.
            Console.WriteLine($"13 Statistics: new {stats.CountNew}, used {stats.CountUsed}, km 0 {stats.CountKm0}, best discount on new {stats.BestDiscountOnNew}%; filter differs from default in {string.Join(", ", TransportsUtility.GetDifferences(fromFlags, new FiltersDTO()).Select(p => p.Name))}");
        }

        /// <summary>
        /// Gives "[]" for an empty sequence; a null sequence makes Select throw
        /// ArgumentNullException.
        /// </summary>
        private static string Uids(IEnumerable<Transport> transports)
        {
            return "[" + string.Join(", ", transports.Select(x => x.UID)) + "]";
        }
    }
}
