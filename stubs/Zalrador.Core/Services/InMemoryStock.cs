// Stand-in for Zalrador.Core, which this repository does not hold: the stock rules that the
// in-memory car and motorcycle services share, over a list held in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalrador.Core.Services.Vehicles
{
    /// <summary>
    /// What the stock rules read of one car or motorcycle.
    /// </summary>
    public class StockItem
    {
        public long UID { get; set; }
        public bool Live { get; set; }
        public bool Vic { get; set; }
        public bool Promo { get; set; }
        public string Usage { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public string BodyStyle { get; set; }
        public string Fuel { get; set; }
        public string Transmission { get; set; }
        public double? Price { get; set; }
        public bool HasPhoto { get; set; }
    }

    public abstract class InMemoryStock<T>
    {
        private readonly List<T> _stock;

        protected InMemoryStock(IEnumerable<T> stock)
        {
            _stock = stock.ToList();
        }

        protected abstract StockItem Describe(T item);

        public string FiltersParametersToString(FiltersDTO filters, bool onlyForH1Tags)
        {
            var words = new List<string>();
            if (!string.IsNullOrWhiteSpace(filters.brand))
            {
                words.Add(filters.brand);
            }
            if (filters.newvehicles)
            {
                words.Add("new");
            }
            if (filters.usedvehicles)
            {
                words.Add("used");
            }
            if (filters.km0)
            {
                words.Add("km 0");
            }
            if (filters.promo)
            {
                words.Add("promo");
            }
            return string.Join(" ", words);
        }

        protected List<T> Filtered(FiltersDTO filter, bool separatesVic)
        {
            return _stock.Where(x => Describe(x).Live && Matches(Describe(x), filter, separatesVic)).ToList();
        }

        protected List<T> All(bool includeNew)
        {
            return _stock.Where(x => Describe(x).Live && (includeNew || Describe(x).Usage != "nuova")).ToList();
        }

        protected T Find(long uid, bool live)
        {
            return _stock.FirstOrDefault(x => Describe(x).UID == uid && Describe(x).Live == live);
        }

        protected StockSummaryDTO Summary(IEnumerable<T> stock, FiltersDTO filters, bool separatesVic)
        {
            return new StockSummaryDTO { Count = stock.Count(x => filters == null || Matches(Describe(x), filters, separatesVic)) };
        }

        protected List<T> Same(long uid, int max, string onlyMacroUsageCode, bool sameBodyCode, bool sameBodyNearPrice, bool sameBodyAndFuel, bool sameBodyAndTransmission, bool sameBody, bool onlyNearPrice, bool onlyWithPhoto)
        {
            var own = _stock.Select(Describe).FirstOrDefault(x => x.UID == uid);
            if (own == null)
            {
                return new List<T>();
            }
            bool body = sameBodyCode || sameBodyNearPrice || sameBodyAndFuel || sameBodyAndTransmission || sameBody;
            bool nearPrice = sameBodyNearPrice || onlyNearPrice;
            return _stock.Where(x =>
            {
                var item = Describe(x);
                return item.Live && item.UID != uid
                    && (!body || item.BodyStyle == own.BodyStyle)
                    && (!sameBodyAndFuel || item.Fuel == own.Fuel)
                    && (!sameBodyAndTransmission || item.Transmission == own.Transmission)
                    && (!nearPrice || (item.Price.HasValue && own.Price.HasValue && Math.Abs(item.Price.Value - own.Price.Value) <= 0.2 * own.Price.Value))
                    && (string.IsNullOrEmpty(onlyMacroUsageCode) || item.Usage == onlyMacroUsageCode)
                    && (!onlyWithPhoto || item.HasPhoto);
            }).Take(max).ToList();
        }

        protected Dictionary<string, MapPathInfo> PathSegments(bool includeNew)
        {
            var map = new Dictionary<string, MapPathInfo>();
            foreach (var item in All(includeNew).Select(Describe))
            {
                map[Key(item.Brand)] = new MapPathInfo { Brand = item.Brand };
                map[Key(item.Brand + "/" + item.Model)] = new MapPathInfo { Brand = item.Brand, Model = item.Model };
            }
            return map;
        }

        private static string Key(string path)
        {
            return path.ToLowerInvariant().Replace(' ', '-');
        }

        private static bool Matches(StockItem item, FiltersDTO filter, bool separatesVic)
        {
            bool anyUsage = filter.newvehicles || filter.usedvehicles || filter.km0;
            return (!anyUsage
                    || (filter.newvehicles && item.Usage == "nuova")
                    || (filter.usedvehicles && item.Usage == "usata")
                    || (filter.km0 && item.Usage == "km 0"))
                && (!filter.promo || item.Promo)
                && (string.IsNullOrWhiteSpace(filter.brand) || string.Equals(filter.brand, item.Brand, StringComparison.OrdinalIgnoreCase))
                && (!separatesVic || item.Vic == filter.vic);
        }
    }
}
