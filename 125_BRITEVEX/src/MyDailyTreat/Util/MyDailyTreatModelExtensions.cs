/*
 * Extension helpers that read the SKU data of a bonus's first SKU unit, and decide from the
 * statuses in a calendar model whether the current page and the whole treat are complete.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.UserBonuses.API.Model.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.MyDailyTreat.Util
{
  public static class MyDailyTreatModelExtensions
  {
    public static bool TryGetSkuData(this UserBonus userBonus, out UserBonusSkuDataDto skuData)
    {
      if (userBonus != null)
      {
        var skuUnits = userBonus.SkuUnits;
        if (!skuUnits.IsNullOrEmpty())
        {
          skuData = skuUnits[0].skuData;
          return true;
        }
      }
      skuData = null;
      return false;
    }

    public static bool IsPageCompleted(this MyDailyTreatCalendarModel calendarModel)
    {
      var pageSize = calendarModel.PageSize;
      var bonuses = calendarModel.Bonuses;
      
      // Invalid calendar model
      if (bonuses.Length < pageSize)
      {
        return false;
      }
      
      var collectedCount = bonuses.Count(bonus => bonus.Status == "collected");
      var last = bonuses[pageSize - 1];

      // For a page size of 7, six "collected" bonuses and a seventh slot that is not "locked"
      // complete the page; the count covers every bonus in the array, not only the first page.
      return collectedCount >= (pageSize - 1) && (last.Status != "locked");
    }

    public static bool IsTreatCompleted(this MyDailyTreatCalendarModel calendarModel)
    {
      return calendarModel.IsPageCompleted() && (calendarModel.IsProlonged || calendarModel.CurrentPageIndex == calendarModel.TotalPages - 1);
    }
  }
}
