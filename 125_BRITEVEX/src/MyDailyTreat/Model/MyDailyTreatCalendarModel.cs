/*
 * Holds one page of the treat calendar as read-only fields plus a bonus array, and finds the gift
 * that is currently open. Empty is a calendar with zero pages, no bonuses and a DateTime.MinValue
 * expiry.
 */
using System;
using System.Linq;

namespace BRITEVEX.MyDailyTreat.Model
{
    public class MyDailyTreatCalendarModel
    {
        /// <summary>
        /// The service starts its cache with this instance and returns it when a request is
        /// cancelled, so callers see an empty Bonuses array rather than null.
        /// </summary>
        public static readonly MyDailyTreatCalendarModel Empty =
            new MyDailyTreatCalendarModel(0, 0, 0, 0, DateTime.MinValue, false, Array.Empty<MyDailyTreatBonusModel>());

        public readonly int CurrentPageIndex;
        public readonly int TotalPages;
        public readonly int PageSize;
        public readonly long NextBonusCreateTs;
        public readonly DateTime ExpirationDateTime;
        public readonly bool IsProlonged;
        public readonly MyDailyTreatBonusModel[] Bonuses;

        public MyDailyTreatCalendarModel(
            int currentPageIndex,
            int totalPages,
            int pageSize,
            long nextBonusCreateTs,
            DateTime expirationDateTime,
            bool prolonged,
            MyDailyTreatBonusModel[] bonuses
        )
        {
            CurrentPageIndex = currentPageIndex;
            TotalPages = totalPages;
            PageSize = pageSize;
            NextBonusCreateTs = nextBonusCreateTs;
            ExpirationDateTime = expirationDateTime;
            IsProlonged = prolonged;
            Bonuses = bonuses;
        }

        /// <summary>
        /// Returns the first bonus whose Status equals "active" by exact, case-sensitive
        /// comparison; with no match, activeBonus is null and the result is false.
        /// </summary>
        public bool TryGetActiveBonus(out MyDailyTreatBonusModel activeBonus)
        {
            activeBonus = Bonuses.FirstOrDefault(b => b.Status == "active");
            return activeBonus != null;
        }
    }
}
