/*
 * Presents the store popup, which shows tile grids, a store-bonus countdown, stamp cards, loyalty
 * status and user level. InitializeTabs builds one scroll grid per section, and SetActiveTab later
 * puts the matching scroll into the view. The background image loads asynchronously from the
 * dynamic assets provider and replaces the default only if a stream arrives.
 * SetLoyaltyAvailability should run before SetLoyaltyStatus, because the stored flag decides which
 * icon status is drawn. The countdown redraws its text only when the minute component changes,
 * tracked in _countMinutes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.Utils;
using SF.Common.Validation;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Commands;
using BRITEVEX.SlotoStore.DynamicAssets;
using BRITEVEX.SlotoStore.Presenter.Interfaces;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;
using BRITEVEX.SlotoStore.View;
using BRITEVEX.SlotoStore.View.Scroll;
using BRITEVEX.SlotoStore.View.Scroll.Factory;
using BRITEVEX.SlotoStore.ViewModel;
using BRITEVEX.StampCards.Api;
using BRITEVEX.Trs.API.Contracts.UI;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.SlotoStore.Presenter
{
    [UsedImplicitly]
    public class SlotoStorePopupPresenter : PresenterBase<ISlotoStorePopup>, IPaymentPageStampCards, ISlotoStoreTrsView
    {
        private readonly IRewardsCustomizer _rewardsCustomizer;
        private readonly ISlotoStoreScrollFactory _scrollFactory;
        private readonly Dictionary<SlotoStoreSectionType, SlotoStoreGrid> _tabs;
        private readonly IWebImageLoader _webImageLoader;
        private readonly ICountDownTimer _countDownTimer;
        private readonly ICommandFactory _commandFactory;

        public event Action PopupShown = () => { };

        private WebImageCachedNode _bgImageNode;
        private bool _isLoyaltyAvailable;
        /// <summary>
        /// Last minute component drawn by the countdown; -1 means nothing has been drawn yet.
        /// </summary>
        private int _countMinutes;

        public SlotoStorePopupPresenter(PresenterParameters parameters, ISlotoStoreScrollFactory scrollFactory, IWebImageLoader webImageLoader, 
            ISlotoStoreDynamicAssetsProvider slotoStoreDynamicAssetsProvider, IRewardsCustomizer rewardsCustomizer,
            ICountDownTimer countDownTimer, ICommandFactory commandFactory) : base(parameters)
        {
            _scrollFactory = scrollFactory;
            _tabs = new Dictionary<SlotoStoreSectionType, SlotoStoreGrid>();
            _webImageLoader = webImageLoader;
            _rewardsCustomizer = rewardsCustomizer;
            _countDownTimer = countDownTimer;
            _commandFactory = commandFactory;

            // Started without awaiting, so the constructor returns while the default background is
            // still shown.
            InitBackground(slotoStoreDynamicAssetsProvider);

            View.PopupShown += OnPopupShown;
        }

        public void InitializeTabs(SlotoStoreGridModel gridModel)
        {
            foreach (var v in gridModel.TilesPerTab)
            {
                var scroll = _scrollFactory.CreateScroll(v.Value, View.ScrollBounds);
                // The indexer replaces any grid already stored for the same section instead of
                // throwing.
                _tabs[v.Key] = scroll;
            }
        }

        public void SetActiveTab(SlotoStoreSectionType pageType)
        {
            var type = pageType;

            // A section with no grid leaves the view unchanged.
            if (_tabs.TryGetValue(type, out var scroll))
            {
                View.AddScroll(scroll.Scroll);
            }
        }

        public void ActivateStoreBonusCountDownTimer(SlotoStoreStoreBonusModel storeBonusModel)
        {
            // No timer starts unless the bonus is on cooldown.
            if (!storeBonusModel.IsBonusOnCooldown)
            {
                return;
            }

            // Reset to -1 so that the first tick always redraws the text.
            _countMinutes = -1;
            // The deadline is now plus the remaining seconds; for example, 90 seconds means the
            // deadline is 1 minute 30 seconds from now.
            _countDownTimer.Reset(DateTime.UtcNow + TimeSpan.FromSeconds(storeBonusModel.TimeToNextBonusSec));
            _countDownTimer.Start();
            _countDownTimer.Tick += OnTimerUpdate;
        }

        public void AddStampCard(AbstractNode stampCardView)
        {
            View.StampCardsContainer.AddChild(stampCardView);
            View.StampCardsContainer.Hidden = false;
        }

        public void SetLoyaltyAvailability(bool isAvailable)
        {
            _isLoyaltyAvailable = isAvailable;
            View.TrsGetStatusNameContainer.Hidden = !isAvailable;
        }

        public void SetLoyaltyStatus(LoyaltyStatus loyaltyStatus)
        {
            View.SetStatusName(loyaltyStatus);
            // When loyalty is unavailable, the icon is customized with LoyaltyStatus.None while
            // the status name is still set from the real value.
            _rewardsCustomizer.Customize(View.TrsIconContainer, _isLoyaltyAvailable ? loyaltyStatus : LoyaltyStatus.None);
        }

        public void SetUserLevel(int userLevel)
        {
            View.TrsUserLevelContainer.TextLineRenderer.Text = userLevel.ToCommaSeparatedString();
        }

        protected override void OnViewDispose()
        {
            View.PopupShown -= OnPopupShown;

            // Grids are disposed before the map is cleared, because they are unreachable
            // afterwards.
            _tabs.Values.DisposeAll();
            _tabs.Clear();
            // Removing the handler is harmless even if the countdown never started, since C#
            // ignores removing a delegate that is not subscribed.
            _countDownTimer.Tick -= OnTimerUpdate;
            _countDownTimer.Dispose();

            base.OnViewDispose();
        }

        private async Task InitBackground(ISlotoStoreDynamicAssetsProvider slotoStoreDynamicAssetsProvider)
        {
            var backgroundImageStream = await slotoStoreDynamicAssetsProvider.GetPopupBackground();

            if (!ValidationRules.CheckNotNull(backgroundImageStream))
            {
                return;
            }

            _bgImageNode = new WebImageCachedNode(ViewContainer.Game, _webImageLoader);

            _bgImageNode.Stream = backgroundImageStream;

            View.ReplaceDefaultBackground(_bgImageNode);
        }

        private void OnTimerUpdate(TimeSpan timeToNext)
        {
            // TimeSpan.Minutes is the 0–59 component, not total minutes. Going from 1:05:30 to
            // 1:05:29 skips the redraw, while 1:05:00 to 1:04:59 redraws.
            if (timeToNext.Minutes == _countMinutes)
            {
                return;
            }

            // The command builds the display text from the remaining time and the three view text
            // templates.
            var formatedTimeToNextBonus = _commandFactory
                .Get<FormatTimeToNextBonusTextCommand>()
                .Execute(timeToNext, View.TimerTextHoursMinutes, View.TimerTextHours, View.TimerTextMinutes);
            
            View.UpdateCountDownTimer(formatedTimeToNextBonus);
            // Stored only after drawing, so the next tick within the same minute is skipped.
            _countMinutes = timeToNext.Minutes;
        }

        private void OnPopupShown()
        {
            PopupShown();
        }
    }
}
