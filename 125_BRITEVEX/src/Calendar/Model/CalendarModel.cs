/*
 * Holds the calendar's local state: the pinned day from the latest server snapshot, the special
 * days with their feature lists, the current mini-game data and the fun-points balance.
 * UpdateCalendarState replaces the pin and the special days. To find what a purchase added,
 * SavePreviousSpecialDays must run before the new snapshot is applied, then
 * GetNewSpecialDaysAfterPurchase compares the two lists, and ClearPreviousState drops the saved
 * copy. The month filters and the mania check read SpecialDays, so they need UpdateCalendarState
 * to have run first.
 */
using System.Linq;
using SF.Common.Models;
using BRITEVEX.Calendar.API.Dto;
using BRITEVEX.Calendar.View;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.SecondCurrency.API.Enum;

namespace BRITEVEX.Calendar.Model
{
    public class CalendarModel
    {
        public MiniGameEventData AvailableMiniGameData { get; private set; }
        public int PinDayOfYearId { get; private set; }
        public int PinMonthId { get; private set; }
        public int PinDayOfMonthId { get; private set; }
        public DayItemDto[] SpecialDays { get; private set; }
        public DayItemDto[] PreviousSpecialDays { get; private set; }
        public bool StateIsAvailable { get; set; }
        public bool ResourcesAreReady { get; set; }
        public double FunPointsBalance { get; private set; }
        public double FunPointsBalanceDelta { get; private set; }

        public void UpdateCalendarState(CalendarDto calendarDto)
        {
            PinDayOfYearId = calendarDto.pinDay;
            PinMonthId = calendarDto.pinMonth;
            PinDayOfMonthId = calendarDto.pinDayOfMonth;
            // A null feature list is replaced by an empty array, so the LINQ queries below see no
            // items instead of failing.
            SpecialDays = calendarDto.dayFeatures ?? Core.Utils.Array<DayItemDto>.Empty;
        }

        public DayItemDto[] GetSpecialDaysByMonth(int monthId)
        {
            return SpecialDays.Where(e => e.month == monthId).ToArray();
        }

        public bool HaveCurrentDayGameMania()
        {
            var haveCurrentDayGameMania = false;
            // Only the first entry whose day-of-year equals the pin is checked; a later duplicate
            // entry for the same day is ignored.
            var day = SpecialDays.FirstOrDefault(e => e.day == PinDayOfYearId);
            if (day != null)
            {
                haveCurrentDayGameMania = day.features.Any(f => f == CalendarUIConstants.ManiaFeature);
            }

            return haveCurrentDayGameMania;
        }

        public void UpdateMiniGameData(MiniGameEventData miniGameData)
        {
            AvailableMiniGameData = miniGameData;
        }

        public void ClearMiniGameData()
        {
            AvailableMiniGameData = null;
        }

        public void UpdateFunPointsBalance(double balance, BalanceUpdateType updateType)
        {
            // Zero, negative and NaN balances are dropped and leave both the balance and the delta
            // unchanged.
            if (!(balance > 0)) return;
            // Only an End update recomputes the delta: a balance of 100 followed by End with 150
            // gives a delta of 50. Other update types just overwrite the balance and keep the last
            // delta.
            if (updateType == BalanceUpdateType.End)
            {
                FunPointsBalanceDelta = balance - FunPointsBalance;
            }

            FunPointsBalance = balance;
        }

        public void SavePreviousSpecialDays()
        {
            // This stores the array reference, not a copy.
            PreviousSpecialDays = SpecialDays;
        }

        public DayItemDto[] GetPreviousSpecialDaysByMonth(int monthId)
        {
            return PreviousSpecialDays.Where(e => e.month == monthId).ToArray();
        }

        public void ClearPreviousState()
        {
            PreviousSpecialDays = null;
        }

        /// <summary>
        /// A day counts as new when the saved list has no entry with the same month and
        /// day-of-month, or when its feature count grew. The result is then cut down to the single
        /// month chosen by GetMinMonth. PreviousSpecialDays must have been saved first.
        /// </summary>
        public DayItemDto[] GetNewSpecialDaysAfterPurchase()
        {
            var allNewSpecialDaysAfterPurchase = new System.Collections.Generic.List<DayItemDto>();

            foreach (var day in SpecialDays)
            {
                var prevDay = PreviousSpecialDays.FirstOrDefault(d => d.month == day.month && d.dayOfMonth == day.dayOfMonth);
                // Only counts are compared, so a day whose features were swapped for the same
                // number of others is not reported.
                if (prevDay == null || prevDay.features.Length < day.features.Length)
                {
                    allNewSpecialDaysAfterPurchase.Add(day);
                }
            }

            var newSpecialDaysAfterPurchase = allNewSpecialDaysAfterPurchase;
            if (allNewSpecialDaysAfterPurchase.Count > 0)
            {
                var minMonth = GetMinMonth(allNewSpecialDaysAfterPurchase);
                newSpecialDaysAfterPurchase =
                    allNewSpecialDaysAfterPurchase.Where(d => d.month == minMonth).ToList();
            }

            return newSpecialDaysAfterPurchase.ToArray();
        }

        private static int GetMinMonth(System.Collections.Generic.List<DayItemDto> allNewSpecialDaysAfterPurchase)
        {
            // December overrides a current minimum of January, so months [1, 12] give 12, which
            // treats December as coming before January across a year end. Otherwise the plain
            // minimum is kept.
            var minMonth = allNewSpecialDaysAfterPurchase[0].month;
            foreach (var day in allNewSpecialDaysAfterPurchase)
            {
                if (day.month == 12 && minMonth == 1)
                {
                    minMonth = 12;
                }
                else
                {
                    minMonth = System.Math.Min(minMonth, day.month);
                }
            }

            return minMonth;
        }
    }
}
