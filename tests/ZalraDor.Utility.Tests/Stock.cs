/*
 * Builds the shared test stock: new car and motorcycle lists on every call, and a TwinService over
 * in-memory services seeded with them. Because each call makes new objects, a test that changes
 * its stock does not touch another call's copy. The UIDs, usage codes, prices, notes and scarcity
 * values are picked so that each expected count or UID list in the other tests traces back to
 * single rows here.
 */
using System;
using System.Collections.Generic;
using Zalrador.Core.Data.Models;
using Zalrador.Core.Services.Vehicles;
using ZalraDor.Utility.service;

namespace ZalraDor.Utility.Tests
{
    /// <summary>
    /// A small dealer stock: four live cars (three Fiat Panda in two versions, one VIC Golf), one
    /// sold car, one live and one sold motorcycle.
    /// </summary>
    public static class Stock
    {
        public static List<Vehicle> Cars()
        {
            // Car 5 is the sold one: it has a DateSold and is reached through GetTransportSold.
            // Car 2's Notes holds only spaces and car 1's Scarcity is zero, the values the
            // members-not-empty test drops. On cars, IsPromo is the text S or N.
            return new List<Vehicle>
            {
                new Vehicle { UID = 1, VehicleType = "U", MacroUsageCode = "nuova", Brand = "Fiat", Model = "Panda", Version = "Hybrid", BodyStyle = "city car", Fuel = "Ibrida", SalePrice = 15000, RetailPrice = 16000, IsPromo = "S", Notes = "Pronta consegna", Scarcity = 0, HasPhoto = true },
                new Vehicle { UID = 2, VehicleType = "U", MacroUsageCode = "usata", Brand = "Fiat", Model = "Panda", Version = "Hybrid", BodyStyle = "city car", Fuel = "Ibrida", SalePrice = 11000, RetailPrice = 16000, IsPromo = "N", Notes = "  ", Scarcity = 3 },
                new Vehicle { UID = 3, VehicleType = "U", MacroUsageCode = "nuova", Brand = "Fiat", Model = "Panda", Version = "Easy", BodyStyle = "city car", Fuel = "Benzina", SalePrice = 14000, RetailPrice = 14000, IsPromo = "N", Scarcity = 5 },
                new Vehicle { UID = 4, VehicleType = "R", MacroUsageCode = "km 0", Brand = "Volkswagen", Model = "Golf", Version = "Life", BodyStyle = "berlina", Fuel = "Diesel", SalePrice = 24000, RetailPrice = 27000, IsPromo = "N" },
                new Vehicle { UID = 5, VehicleType = "U", MacroUsageCode = "usata", Brand = "Fiat", Model = "500", Version = "Dolcevita", BodyStyle = "city car", SalePrice = 9000, IsPromo = "N", DateSold = new DateTime(2026, 11, 2) }
            };
        }

        public static List<MotorCycle> MotorCycles()
        {
            // Motorcycles mark a sale through State rather than a date, and their IsPromo is a
            // bool. Because 102 is Sold, only 101 appears in live results.
            return new List<MotorCycle>
            {
                new MotorCycle { UID = 101, State = State.Live, VehicleType = "M", MacroUsageCode = "nuova", Brand = "Honda", Model = "CB 500", Version = "Hornet", SalePrice = 6000, RetailPrice = 6500, IsPromo = true, KWPower = 35 },
                new MotorCycle { UID = 102, State = State.Sold, VehicleType = "M", MacroUsageCode = "usata", Brand = "Yamaha", Model = "MT-07", Version = "Pure", SalePrice = 5500, RetailPrice = 6000 }
            };
        }

        public static TwinService Twin()
        {
            return new TwinService(new InMemoryVehicleService(Cars()), new InMemoryMotorCycleService(MotorCycles()));
        }
    }
}
