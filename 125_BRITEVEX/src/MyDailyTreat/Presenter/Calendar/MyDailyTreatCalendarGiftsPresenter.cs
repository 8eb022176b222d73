/*
 * Fills the calendar gift grid and page counter from a calendar model, once, in the constructor.
 * Each bonus becomes an icon key from its reward SkuId and a state key from its status, and is
 * sent to the view by its array index. The counter first shows the current page and switches to
 * the next page when the view raises ChangeCounter.
 */
using System.Collections.Generic;
using SF.Common.Model;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.Presenter.Calendar.Contract;
using BRITEVEX.MyDailyTreat.Util;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.MyDailyTreat.Presenter.Calendar
{
    public class MyDailyTreatCalendarGiftsPresenter : PresenterBase<IMyDailyTreatCalendarGiftsView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MyDailyTreatCalendarGiftsPresenter));

        /// <summary>
        /// Icon keys per reward sku; a sku missing here is logged and its slot is left unset.
        /// </summary>
        private static readonly IDictionary<SkuId, string> SkuToRewardMap = new Dictionary<SkuId, string>
        {
            {SkuId.MegaBonanza, "megaBonanza"},
            {SkuId.LevelBoom, "levelBoom"},
            {SkuId.StarDice, "starDice"},
            {SkuId.DashPoints, "dashPoints"},
            {SkuId.Coins, "coins"},
            {SkuId.LottoBonus, "lottoBonus"},
            {SkuId.Ballinko, "ballinko" },
            {SkuId.GameMania, "gameMania"},
            {SkuId.SlotoClubPoints, "clubPoints"},
            {SkuId.Gems, "gems"},
        };

        /// <summary>
        /// Status must be one of these three keys; the indexer throws KeyNotFoundException for any
        /// other value.
        /// </summary>
        private readonly IDictionary<string, string> _giftStatusMap = new Dictionary<string, string>
        {
            {"locked", "showGift"},
            {"active", "showBenefit" },
            {"collected", "collectedBenefit"}
        };

        public MyDailyTreatCalendarGiftsPresenter(MyDailyTreatCalendarModel calendarModel, PresenterParameters parameters) : base(parameters)
        {
            View.SetExpirationDate(calendarModel.ExpirationDateTime);

            // current index starts from zero so need to add 2.
            var nextIndex = calendarModel.CurrentPageIndex + 2;
            // Clamped to the last page: with CurrentPageIndex 1 and TotalPages 4 the next page is
            // 3, while on index 3 the sum 5 is cut to 4.
            var nextPage = nextIndex > calendarModel.TotalPages ? calendarModel.TotalPages : nextIndex;

            View.SetCounterValue(calendarModel.CurrentPageIndex + 1, calendarModel.TotalPages);

            // The handler captures nextPage, so every raise shows that same value rather than
            // advancing further.
            View.ChangeCounter += () => View.SetCounterValue(nextPage, calendarModel.TotalPages);

            SetModel(calendarModel);
        }

        private void SetModel(MyDailyTreatCalendarModel calendarModel)
        {
            for (var index = 0; index < calendarModel.Bonuses.Length; index++)
            {
                var giftModel = calendarModel.Bonuses[index];
                var skuId = giftModel.Reward.SkuId;

                if (!TryGetRewardKey(skuId, out var iconKey))
                {
                    continue;
                }

                var statusKey = _giftStatusMap[giftModel.Status];

                View.TrySetGiftData(index, iconKey, statusKey);
            }
        }

        private bool TryGetRewardKey(SkuId skuId, out string skuKey)
        {
            if (!SkuToRewardMap.TryGetValue(skuId, out skuKey))
            {
                Log.Error($"{skuId} is not supported.");
                return false;
            }

            return true;
        }
    }
}
