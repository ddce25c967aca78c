/*
 * Builds a capped list of stock transports for display. It unions two sources: the whole stock
 * narrowed to explicit UIDs, and stock from a caller filter narrowed by model pairs, brands or
 * fuels. It can then fall back to the plain filtered stock, drop transports whose chosen
 * properties are empty, and apply caller predicates. The NoFill variant adds only model matches
 * from the filter and can reorder the list so each Version appears once before any repeats.
 * GetDifferences against a default FiltersDTO decides whether a filter was set at all, and
 * InfoMember reads Transport properties by name through reflection.
 */
using ZalraDor.Utility.model;
using ZalraDor.Utility.service;
using Zalrador.Core.Services.Vehicles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ZalraDor.Utility.util
{
  public class TransportsUtility
  {
    public static IEnumerable<Transport> SetFeatureTransport(ITwinService _TransportService, List<long> uids, FiltersDTO filt, List<Tuple<string, string>> models, List<string> brands, int maxTransports, bool includeAllAccessories = false, bool filterStockWithDealerPolicies = false, bool onlyMotorCycles = false, bool separatesTransportsFromVic = false, List<string> fuels = null, bool allStockIfZeroCount = true, List<Expression<Func<object>>> membersNotNullOrEmpty = null, List<Func<Transport, bool>> predicates = null)
    {
      return SetFeatureTransportAndTransportStatsViewModel(_TransportService, uids, filt, models, brands, maxTransports, includeAllAccessories, filterStockWithDealerPolicies, onlyMotorCycles, separatesTransportsFromVic, fuels, allStockIfZeroCount, membersNotNullOrEmpty, predicates).transports;
    }
    public static TransportStatsViewModel SetFeatureTransportAndTransportStatsViewModel(ITwinService _TransportService, List<long> uids, FiltersDTO filt, List<Tuple<string, string>> models, List<string> brands, int maxTransports, bool includeAllAccessories = false, bool filterStockWithDealerPolicies = false, bool onlyMotorCycles = false, bool separatesTransportsFromVic = false, List<string> fuels = null, bool allStockIfZeroCount = true, List<Expression<Func<object>>> membersNotNullOrEmpty = null, List<Func<Transport, bool>> predicates = null)
    {
      // Starts empty so that both sources can be combined with Union, which drops duplicates under
      // Transport's equality. The whole pipeline stays lazy until Count or Take enumerates it.
      var AllTransports = new List<Transport>().AsEnumerable();

      if (uids != null && uids.Count > 0)
      {
        // Uses an empty filter without vic separation, so requested UIDs are found whatever filt
        // excludes.
        AllTransports = AllTransports.Union(
            _TransportService.GetStockFilteredDTO(new FiltersDTO(), filterStockWithDealerPolicies, false, null, includeAllAccessories, onlyMotorCycles)
                .Where(x => uids.Any(a => a == x.UID)));

      }
      
      IList<Transport> TransportsOnlyFiltered = _TransportService.GetStockFilteredDTO(filt, filterStockWithDealerPolicies, separatesTransportsFromVic, null, includeAllAccessories, onlyMotorCycles);
      // The filtered stock is only added when some narrowing was asked for. With a default filter
      // and no lists, only UID matches come back.
      if ((models != null && models.Count > 0) || (brands != null && brands.Count > 0) || (fuels != null && fuels.Count > 0) || GetDifferences(filt, new FiltersDTO()).Count > 0)
      {
        // Always-true Where turns the list into a lazy sequence that the following filters can
        // chain onto. Each given list must match, so brand, model and fuel conditions combine as
        // AND.
        var TransportsFilterFromAlgorithm = TransportsOnlyFiltered.Where(x => true);
        if (models != null && models.Count > 0)
        {
          // Matching ignores case, and a null on both sides counts as equal. For example, the pair
          // (null, "X") matches a transport with no brand and model "x".
          TransportsFilterFromAlgorithm = TransportsFilterFromAlgorithm.Where(w => models.Any(a => a.Item1?.ToLower() == w.Brand?.ToLower() && a.Item2?.ToLower() == w.Model?.ToLower()));
        }
        if (brands != null && brands.Count > 0)
        {
          TransportsFilterFromAlgorithm = TransportsFilterFromAlgorithm.Where(w => brands.Any(a => a?.ToLower() == w.Brand?.ToLower()));
        }
        if (fuels != null && fuels.Count > 0)
        {
          TransportsFilterFromAlgorithm = TransportsFilterFromAlgorithm.Where(w => fuels.Any(a => a?.ToLower() == w.Fuel?.ToLower()));
        }
        AllTransports = AllTransports.Union(TransportsFilterFromAlgorithm);
      }
      
      var retvalue = new TransportStatsViewModel();
      if (models != null && models.Count > 0)
      {
        // Stats are taken before the fallback, member checks and predicates, so the counts can
        // cover more transports than are finally returned. Without models, retvalue keeps default
        // counts.
        retvalue = GetStatisticsOnTransportModel(AllTransports);
      }
      // Fallback to the plain filtered stock applies only when nothing matched, filt differs from
      // the default, and allStockIfZeroCount is set.
      if (AllTransports.Count() == 0 && GetDifferences(filt, new FiltersDTO()).Count > 0 && allStockIfZeroCount)
        AllTransports = TransportsOnlyFiltered;

      if (membersNotNullOrEmpty != null)
      {
        foreach (var name in membersNotNullOrEmpty)
        {
          // Each expression names a Transport property. A transport is dropped when that value is
          // null, blank text, or a zero int, long, double or float. Other types only need to be
          // non-null.
          InfoMember im = new InfoMember(name);
          AllTransports = AllTransports.Where(x => im.GetFromT(x) != null);
          if (im.TypeOfModel == typeof(string))
            AllTransports = AllTransports.Where(x => im.GetFromT(x).ToString().Trim() != "");
          if (im.TypeOfModel == typeof(long) || im.TypeOfModel == typeof(int))
            AllTransports = AllTransports.Where(x => Convert.ToInt64(im.GetFromT(x)) != 0);
          if (im.TypeOfModel == typeof(double) || im.TypeOfModel == typeof(float))
            AllTransports = AllTransports.Where(x => Convert.ToDouble(im.GetFromT(x)) != 0);
        }
      }

      if (predicates != null)
      {
        foreach (var predicate in predicates)
        {
          AllTransports = AllTransports.Where(predicate);
        }
      }

      // Take caps the result, and a maxTransports of zero or less yields an empty sequence.
      retvalue.transports = AllTransports.Take(maxTransports);
      return retvalue;
    }
    /// <summary>
    /// Same shape as SetFeatureTransport, but the fallback is off by default and first-per-Version
    /// ordering is on by default.
    /// </summary>
    public static IEnumerable<Transport> SetFeatureTransportNoFill(ITwinService _TransportService, List<long> uids, FiltersDTO filt, List<Tuple<string, string>> models, List<string> brands, int maxTransports, bool includeAllAccessories = false, bool filterStockWithDealerPolicies = false, bool onlyMotorCycles = false, bool separatesTransportsFromVic = false, List<string> fuels = null, bool allStockIfZeroCount = false, List<Expression<Func<object>>> membersNotNullOrEmpty = null, List<Func<Transport, bool>> predicates = null, bool uniqueFirst = true)
    {
      return SetFeatureTransportAndTransportStatsViewModelNoFill(_TransportService, uids, filt, models, brands, maxTransports, includeAllAccessories, filterStockWithDealerPolicies, onlyMotorCycles, separatesTransportsFromVic, fuels, allStockIfZeroCount, membersNotNullOrEmpty, predicates, uniqueFirst).transports;
    }
    public static TransportStatsViewModel SetFeatureTransportAndTransportStatsViewModelNoFill(ITwinService _TransportService, List<long> uids, FiltersDTO filt, List<Tuple<string, string>> models, List<string> brands, int maxTransports, bool includeAllAccessories = false, bool filterStockWithDealerPolicies = false, bool onlyMotorCycles = false, bool separatesTransportsFromVic = false, List<string> fuels = null, bool allStockIfZeroCount = false, List<Expression<Func<object>>> membersNotNullOrEmpty = null, List<Func<Transport, bool>> predicates = null, bool uniqueFirst = true)
    {
      var AllTransports = new List<Transport>().AsEnumerable();

      if (uids != null && uids.Count > 0)
      {
        AllTransports = AllTransports.Union(
            _TransportService.GetStockFilteredDTO(new FiltersDTO(), filterStockWithDealerPolicies, false, null, includeAllAccessories, onlyMotorCycles)
                .Where(x => uids.Any(a => a == x.UID)));

      }

      IList<Transport> TransportsOnlyFiltered = _TransportService.GetStockFilteredDTO(filt, filterStockWithDealerPolicies, separatesTransportsFromVic, null, includeAllAccessories, onlyMotorCycles);
      if ((models != null && models.Count > 0) || (brands != null && brands.Count > 0) || (fuels != null && fuels.Count > 0) || GetDifferences(filt, new FiltersDTO()).Count > 0)
      {
        if (models != null && models.Count > 0)
        {
          // Only the model list adds transports here. Brands and fuels just decide whether this
          // block runs, so without models the result holds only UID matches or the fallback.
          AllTransports = AllTransports.Union(TransportsOnlyFiltered.Where(w => models.Any(a => a.Item1?.ToLower() == w.Brand?.ToLower() && a.Item2?.ToLower() == w.Model?.ToLower())));
        }
      }

      var retvalue = new TransportStatsViewModel();
      if (models != null && models.Count > 0)
      {
        retvalue = GetStatisticsOnTransportModel(AllTransports);
      }
      if (AllTransports.Count() == 0 && GetDifferences(filt, new FiltersDTO()).Count > 0 && allStockIfZeroCount)
        AllTransports = TransportsOnlyFiltered;

      if (membersNotNullOrEmpty != null)
      {
        foreach (var name in membersNotNullOrEmpty)
        {
          InfoMember im = new InfoMember(name);
          AllTransports = AllTransports.Where(x => im.GetFromT(x) != null);
          if (im.TypeOfModel == typeof(string))
            AllTransports = AllTransports.Where(x => im.GetFromT(x).ToString().Trim() != "");
          if (im.TypeOfModel == typeof(long) || im.TypeOfModel == typeof(int))
            AllTransports = AllTransports.Where(x => Convert.ToInt64(im.GetFromT(x)) != 0);
          if (im.TypeOfModel == typeof(double) || im.TypeOfModel == typeof(float))
            AllTransports = AllTransports.Where(x => Convert.ToDouble(im.GetFromT(x)) != 0);
        }
      }

      if (predicates != null)
      {
        foreach (var predicate in predicates)
        {
          AllTransports = AllTransports.Where(predicate);
        }
      }
      // Builds the order as UID matches first, then the first transport of each Version group,
      // then the remaining ones. For example, versions A(a1, a2) and B(b1) with uid a2 give a2,
      // a1, b1. Contains relies on Transport's equality to skip ones already added.
      if (uniqueFirst)
      {
        var vettoreTampone = new List<Transport>();
        if (uids != null && uids.Count > 0)
        {
          vettoreTampone.AddRange(AllTransports.Where(v => uids.Any(a => a == v.UID)));
        }

        var GroupedTransport = AllTransports.GroupBy(v => v.Version);
        foreach (var group in GroupedTransport)
        {
          foreach (var item in group)
          {
            if (!vettoreTampone.Contains(item))
            {
              vettoreTampone.Add(item);
            }
            // Leaves the inner loop after the first item, so this pass takes one transport per
            // Version.
            break;
          }
        }
        foreach (var group in GroupedTransport)
        {
          foreach (var item in group)
          {
            if (!vettoreTampone.Contains(item))
            {
              vettoreTampone.Add(item);
            }
          }
        }

        AllTransports = vettoreTampone;
      }

      // Cuts to the cap only when the list is longer. Count enumerates the whole sequence first.
      if (AllTransports.Count() > maxTransports)
        retvalue.transports = AllTransports.Take(maxTransports);
      else
        retvalue.transports = AllTransports;


      return retvalue;
    }
    /// <summary>
    /// When none of the new, used or km0 flags is set, all three are switched on. GetFiltersDTO()
    /// therefore asks for every condition, with promo off and no brand. A blank brand leaves the
    /// filter's brand unset.
    /// </summary>
    public static FiltersDTO GetFiltersDTO(bool newTransports = false, bool usedTransports = false, bool km0 = false, bool soloInPromo = false, bool isVic = false, string brand = null)
    {
      var filt = new FiltersDTO()
      {
        newvehicles = newTransports,
        usedvehicles = usedTransports,
        km0 = km0,
        vic = isVic
      };
      if (!newTransports && !usedTransports && !km0)
      {
        filt.newvehicles = true;
        filt.usedvehicles = true;
        filt.km0 = true;
      }
      filt.promo = soloInPromo;
      if (!string.IsNullOrWhiteSpace(brand))
      {
        filt.brand = brand;
      }
      return filt;
    }

    public static TransportStatsViewModel GetStatisticsOnTransportModel(IEnumerable<Transport> Transports)
    {
      if (Transports == null)
      {
        // A null input gives null rather than empty stats. Callers in this class always pass a
        // sequence.
        return null;
      }
      // Counts match the exact usage codes. BestDiscountOnNew is the smallest rounded-up percent
      // change from retail to sale price among new transports with retail above zero. For example,
      // retail 20000 and sale 18100 give ceiling(-9.5) = -9. The value is 0 when there are none.
      return new TransportStatsViewModel
      {
        transports = Transports,
        CountNew = Transports.Count(v => v.MacroUsageCode == "nuova"),
        CountUsed = Transports.Count(v => v.MacroUsageCode == "usata"),
        CountKm0 = Transports.Count(v => v.MacroUsageCode == "km 0"),
        BestDiscountOnNew = Transports
            .Where(v => v.MacroUsageCode == "nuova" && v.RetailPrice.HasValue && v.SalePrice.HasValue && v.RetailPrice.Value > 0)
            .Select(v => Math.Ceiling(((v.SalePrice.GetValueOrDefault() - v.RetailPrice.GetValueOrDefault()) / v.RetailPrice.GetValueOrDefault()) * 100)).DefaultIfEmpty(0d).Min()
      };
    }

    /// <summary>
    /// Lists the public properties, read through test1's runtime type, whose values differ under
    /// object.Equals. A property that is null on both sides is skipped. Reference-type values
    /// without their own Equals count as different unless they are the same instance.
    /// </summary>
    public static List<PropertyInfo> GetDifferences<T>(T test1, T test2)
    {
      List<PropertyInfo> properties = new List<PropertyInfo>();
      foreach (var prop in test1.GetType().GetProperties())
      {
        var prop1 = prop.GetValue(test1, null);
        var prop2 = prop.GetValue(test2, null);
        if (prop1 != null || prop2 != null)
          if (!Equals(prop1, prop2))
            properties.Add(prop);
      }
      return properties;
    }

  }

  /// <summary>
  /// Holds a Transport property name with the full names of its type and assembly, so that type can
  /// be looked up again later.
  /// </summary>
  class InfoMember
  {
    public string _type { get; private set; }
    public string _assembly { get; private set; }
    public string MemberName { get; private set; }
    /// <summary>
    /// Resolves the type again on every access by scanning the loaded assemblies for the stored
    /// assembly name.
    /// </summary>
    public System.Type TypeOfModel { get => AppDomain.CurrentDomain.GetAssemblies().First(assembly => assembly.GetName().FullName == _assembly).GetType(_type); }
    public InfoMember(Expression<Func<object>> memberExpression)
    {
      // A value-type member is boxed to object inside the lambda, so the member sits under a
      // Convert node. If the operand is not a member, the name is empty, the property lookup gives
      // null, and Nullable.GetUnderlyingType then throws ArgumentNullException.
      if (memberExpression.Body is UnaryExpression)
      {
        MemberName = ((UnaryExpression)memberExpression.Body).Operand is MemberExpression member ? member.Member.Name : string.Empty;
      }
      else
      {
        MemberName = ((MemberExpression)memberExpression.Body).Member.Name;
      }
      var _TypeOfModel = typeof(Transport).GetProperty(MemberName)?.PropertyType;
      // Unwraps Nullable, so an int? property is handled as int by the zero checks.
      _TypeOfModel = Nullable.GetUnderlyingType(_TypeOfModel) ?? _TypeOfModel;
      _type = _TypeOfModel.FullName;
      _assembly = _TypeOfModel.Assembly.FullName;

    }
    public InfoMember(string name)
    {
      MemberName = name;
      var _TypeOfModel = typeof(Transport).GetProperty(MemberName)?.PropertyType;
      _TypeOfModel = Nullable.GetUnderlyingType(_TypeOfModel) ?? _TypeOfModel;
      _type = _TypeOfModel.FullName;
      _assembly = _TypeOfModel.Assembly.FullName;
    }
    public static InfoMember ElementInit(Expression<Func<object>> memberExpression)
    {
      return new InfoMember(memberExpression);
    }
    public static InfoMember ElementInit(string name)
    {
      return new InfoMember(name);
    }
    /// <summary>
    /// This is an overload taking InfoMember, not an override of object.Equals. Code that calls
    /// object.Equals never uses it.
    /// </summary>
    public bool Equals(InfoMember compare)
    {
      return TypeOfModel == compare.TypeOfModel && MemberName == compare.MemberName;
    }

    public object GetFromT(Transport obj)
    {
      // Looks the property up by name on every call and returns its boxed value. A property whose
      // value is null returns null.
      return typeof(Transport).GetProperty(MemberName).GetValue(obj);
    }
  }
}
