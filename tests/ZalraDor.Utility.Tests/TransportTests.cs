/*
 * Checks Transport, which gives a car or a motorcycle one car-shaped view, and TransportImage,
 * which does the same for images. The tests wrap a Vehicle, a MotorCycle or both, then read back
 * converted values. Flags become S or 1, dates split into month and year, states become status
 * codes, and image links and sizes come from the UID and image count. When both are wrapped, the
 * car's values win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using Zalrador.Core.Data.Models;
using Zalrador.Core.Services.Images;
using ZalraDor.Utility.Const;
using ZalraDor.Utility.model;

namespace ZalraDor.Utility.Tests
{
    public class TransportTests
    {
        [Fact]
        public void MotorcycleIsReadThroughTheCarShapedFacade()
        {
            // ImagesCount is 2, so image order 2 below has a size and order 3 gives null.
            var transport = new Transport(new MotorCycle
            {
                UID = 101, State = State.Live, IsPromo = true, ClaimableVAT = true, Mass = 182, SalePrice = 6000,
                RegistrationDate = new DateTime(2019, 3, 15), OptionalAccessories = new List<string> { "Bauletto" },
                ImagesCount = 2, KWPower = 35, BrandCode = 1, ModelCode = 2, VersionCode = 3
            });

            Assert.Equal(VehiclesType.Moto, transport.VehiclesType);
            // The motorcycle's bool flags read in car form: IsPromo true as S, ClaimableVAT true
            // as 1.
            Assert.Equal("S", transport.IsPromo);
            Assert.Equal(1, transport.ClaimableVAT);
            // The registration date of 15 March 2019 splits into month 3 and year 2019, both
            // doubles; the day is lost.
            Assert.Equal(3d, transport.RegistrationMonth);
            Assert.Equal(2019d, transport.RegistrationYear);
            // State Live maps to status 0; the third test shows Sold as 2 and Reserved as -1.
            Assert.Equal(0, transport.StatusCode);
            Assert.Equal("182", transport.Mass);
            Assert.Equal(6000d, transport.SalePrice);
            Assert.Equal(new[] { "Bauletto" }, transport.Optional);
            Assert.Equal("Bauletto", Assert.Single(transport.OptionalEx).Description);
            Assert.Equal("/images/vehicles/101/1/large", transport.VehicleUrlImage(1, ImageSizeVersions.Large));
            Assert.Equal("320x240", transport.VehicleImageSizeAsString(2, ImageSizeVersions.Small));
            Assert.Null(transport.VehicleImageSizeAsString(3, ImageSizeVersions.Small));
            Assert.Equal(2f, transport.GetFactoryKey().ModelCode);
            Assert.True(transport.IsYoungDriverEnabled());

            // After a Json.NET round trip the object keeps RegistrationYear but has no
            // RegistrationDate property.
            var json = JObject.Parse(JsonConvert.SerializeObject(transport));
            Assert.Equal(2019d, (double)json["RegistrationYear"]);
            Assert.Null(json.Property("RegistrationDate"));
        }

        [Fact]
        public void VehiclesTypeFollowsWhatIsWrappedAndTheCarWins()
        {
            var moto = new MotorCycle { Brand = "Honda" };

            Assert.Equal(VehiclesType.Vic, new Transport(new Vehicle { VehicleType = "R" }).VehiclesType);
            // Lowercase r also gives Vic, so the type code is compared without regard to case.
            Assert.Equal(VehiclesType.Vic, new Transport(new Vehicle { VehicleType = "r" }).VehiclesType);
            Assert.Equal(VehiclesType.Auto, new Transport(new Vehicle { VehicleType = "U" }).VehiclesType);
            Assert.Equal(VehiclesType.Moto, new Transport(moto).VehiclesType);
            // With a car and a motorcycle wrapped together, both the type and Brand come from the
            // car.
            var both = new Transport(new Vehicle { VehicleType = "U", Brand = "Fiat" }, moto);
            Assert.Equal(VehiclesType.Auto, both.VehiclesType);
            Assert.Equal("Fiat", both.Brand);
        }

        [Fact]
        public void CarDatesStatusesAndOptionalsAreMapped()
        {
            var car = new Transport(new Vehicle
            {
                VehicleType = "U", RegistrationYear = 2020, RegistrationMonth = 5, IsYoungDriverFit = true,
                Optional = new List<VehicleAccessory> { new VehicleAccessory { Description = "Tetto" } }
            });

            // Year 2020 and month 5 give the first of May; with no month the date stays null.
            Assert.Equal(new DateTime(2020, 5, 1), car.RegistrationDate);
            Assert.Null(new Transport(new Vehicle { VehicleType = "U", RegistrationYear = 2020 }).RegistrationDate);
            // A car with no DateSold reads -1, the same as a reserved motorcycle.
            Assert.Equal(-1, car.StatusCode);
            Assert.Equal(new[] { "Tetto" }, car.Optional);
            Assert.True(car.IsYoungDriverEnabled());
            Assert.Equal(2, new Transport(new MotorCycle { State = State.Sold }).StatusCode);
            Assert.Equal(-1, new Transport(new MotorCycle { State = State.Reserved }).StatusCode);
        }

        [Fact]
        public void TransportImageShowsTheCarImageFirst()
        {
            var carImage = new VehicleImageDTO { IDImage = 11, IDVehicle = 1, ImageOrder = 1, MimeType = "image/jpeg" };
            var motoImage = new MotorCycleImageDTO { IDImage = 12, IDVehicle = 101, ImageOrder = 2, MimeType = "image/png", LastUpdate = new DateTime(2026, 1, 2) };

            // With both images given, the car image is shown, and its numeric IDImage 11 reads
            // back as the text 11.
            var both = new TransportImage(carImage, motoImage);
            Assert.Equal("11", both.IDImage);
            Assert.Equal("image/jpeg", both.MimeType);
            // With only the motorcycle image, its vehicle, order and LastUpdate pass through
            // unchanged.
            var moto = new TransportImage(motoImage);
            Assert.Equal(101, moto.IDVehicle);
            Assert.Equal(2, moto.ImageOrder);
            Assert.Equal(new DateTime(2026, 1, 2), moto.LastUpdate);
        }
    }
}
