/*
 * Drives the popup that shows one gift's reward before it is collected. TryOpen maps the reward
 * SkuId to a benefit type, lets the matching customizer fill amount or timer text from the bonus
 * sku data, then shows the view. Close hides it, and HideCompleted destroys it. Collect clicks are
 * forwarded through CollectClicked, with the view passed as the placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SF.Common.Model;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Contract;
using BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup.Customizer;
using BRITEVEX.MyDailyTreat.Util;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.UserBonuses.API.Model.Dto;
using XLog;

namespace BRITEVEX.MyDailyTreat.Presenter.CollectRewardPopup
{
    public class MyDailyTreatCollectRewardPopupPresenter : PresenterBase<IMyDailyTreatCollectRewardView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MyDailyTreatCollectRewardPopupPresenter));

        private readonly MyDailyTreatBonusModel _bonusModel;

        /// <summary>
        /// Only skus listed here can open the popup; these are the same ten skus, with identical
        /// keys, that the calendar gifts presenter maps.
        /// </summary>
        private static readonly Dictionary<SkuId, string> BenefitsStatesMap = new Dictionary<SkuId, string>
        {
            {SkuId.MegaBonanza, "megaBonanza"},
            {SkuId.DashPoints, "dashPoints"},
            {SkuId.Coins, "coins"},
            {SkuId.LottoBonus, "lottoBonus"},
            {SkuId.StarDice, "starDice"},
            {SkuId.Ballinko, "ballinko" },
            {SkuId.GameMania, "gameMania"},
            {SkuId.LevelBoom, "levelBoom"},
            {SkuId.SlotoClubPoints, "clubPoints"},
            {SkuId.Gems, "gems"},
        };

        private readonly IMyDailyTreatCollectCustomizer[] _giftCustomizers;

        /// <summary>
        /// Starts with an empty delegate, so raising it with no subscriber needs no null check.
        /// </summary>
        public event Action<IMyDailyTreatCollectRewardPlaceholders> CollectClicked = delegate { };

        public MyDailyTreatCollectRewardPopupPresenter(
            PresenterParameters parameters,
            MyDailyTreatBonusModel bonusModel,
            IMyDailyTreatCollectCustomizer[] giftCustomizers)
            : base(parameters)
        {
            _bonusModel = bonusModel;
            _giftCustomizers = giftCustomizers;

            View.CollectClick += OnCollectClicked;
            View.HideCompleted += OnHideCompleted;
        }

        /// <summary>
        /// Returns false with nothing shown for an unmapped sku; the benefit type is set and
        /// customization runs before Show, so the view opens already filled.
        /// </summary>
        public bool TryOpen()
        {
            var skuId = _bonusModel.Reward.SkuId;

            if (!BenefitsStatesMap.TryGetValue(_bonusModel.Reward.SkuId, out var benefitType))
            {
                Log.Error($"Gift with sku {skuId} is not supported.");
                return false;
            }

            View.SetBonusType(benefitType);
            CustomizeGiftInfo();
            View.Show();

            return true;
        }

        public void Close()
        {
            View.Hide();
        }

        private void CustomizeGiftInfo()
        {
            // A bonus with no readable sku data skips customization, but TryOpen still shows the
            // popup.
            if (!_bonusModel.BonusData.TryGetSkuData(out UserBonusSkuDataDto skuDataDto))
            {
                Log.Error("Invalid UserBonus model.");
                return;
            }

            // Takes the first customizer whose SkuId matches. The module registers seven, so
            // LottoBonus, Ballinko and GameMania pass the map check but log here and show no
            // amount or timer.
            var customizer = _giftCustomizers.FirstOrDefault(c => c.SkuId == _bonusModel.Reward.SkuId);
            if (customizer == null)
            {
                Log.Error($"There isn't appropriate customizer for sku {_bonusModel.Reward.SkuId}");
                return;
            }

            customizer.Customize(View, skuDataDto);
        }

        private void OnCollectClicked()
        {
            CollectClicked(View);
        }

        private void OnHideCompleted()
        {
            View.Destroy();
        }

        protected override void OnViewDispose()
        {
            View.CollectClick -= OnCollectClicked;
            View.HideCompleted -= OnHideCompleted;

            base.OnViewDispose();
        }
    }
}
