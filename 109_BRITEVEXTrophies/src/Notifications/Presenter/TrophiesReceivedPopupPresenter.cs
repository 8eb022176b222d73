/*
 * Drives the popup shown for one received trophy and decides the result it completes with.
 * OnInitialize subscribes to popup events, fills in the icon, title and type, and adds a child
 * reward presenter. It picks the spins flow when a reward has type 200013 and the additional SKU
 * flow otherwise, then shows the popup as a modal whose end completes the presenter. The collect,
 * close and spin-now handlers refresh the trophy machine info, grant the extra reward at most
 * once, and complete with whether the popup reported Opened.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.Trophies.Common.Command;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.Service;
using BRITEVEX.Trophies.Common.Storage;
using BRITEVEX.Trophies.Notifications.Model;
using BRITEVEX.Trophies.Notifications.View;
using BRITEVEX.Trophies.Reward;
using BRITEVEX.Trophies.Reward.Service;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.Trophies.Notifications.Presenter
{
    public class TrophiesReceivedPopupPresenter : PresenterBase<bool>
    {
        private readonly TrophiesReceivedViewModel _viewModel;
        private readonly ITrophiesReceivingPopup _popup;
        private readonly Game _game;
        private readonly IWebImageLoader _loader;
        private readonly IViewContext _viewContext;
        private readonly IShowCoinsFlyFixedAnimationCommand _animationCommand;
        private readonly ILoadTrophiesMachineInfoCommand _loadTrophiesMachineInfoCommand;
        private readonly IApplicationStateHolder _applicationStateHolder;
        private readonly ITrophiesMachineInfoStorage _machineInfoStorage;
        private readonly IOpenTrophiesMachineCommand _openTrophiesMachineCommand;
        private readonly ITrophiesAnalytics _analytics;
        private readonly ITrophiesSkuRewardApplier _skuRewardApplier;

        /// <summary>
        /// Guards TryCollectAdditionalReward, so collecting spins and then closing grants the extra
        /// reward only once.
        /// </summary>
        private bool _rewardCollected;
        /// <summary>
        /// Set by the popup's Opened event; every Complete call from a handler passes this value.
        /// </summary>
        private bool _opened;

        public TrophiesReceivedPopupPresenter(TrophiesReceivedViewModel viewModel,
            ITrophiesReceivingPopup popup,
            Game game,
            IWebImageLoader loader,
            IViewContext viewContext,
            IShowCoinsFlyFixedAnimationCommand animationCommand,
            ILoadTrophiesMachineInfoCommand loadTrophiesMachineInfoCommand,
            IApplicationStateHolder applicationStateHolder,
            ITrophiesMachineInfoStorage machineInfoStorage,
            IOpenTrophiesMachineCommand openTrophiesMachineCommand,
            ITrophiesAnalytics analytics,
            ITrophiesSkuRewardApplier skuRewardApplier)
        {
            _viewModel = viewModel;
            _popup = popup;
            _game = game;
            _loader = loader;
            _viewContext = viewContext;
            _animationCommand = animationCommand;
            _loadTrophiesMachineInfoCommand = loadTrophiesMachineInfoCommand;
            _applicationStateHolder = applicationStateHolder;
            _machineInfoStorage = machineInfoStorage;
            _openTrophiesMachineCommand = openTrophiesMachineCommand;
            _analytics = analytics;
            _skuRewardApplier = skuRewardApplier;
        }

        protected override Task OnInitialize()
        {
            Subscribe();

            // The interactor stores an empty string for a missing URL, and in that case no web
            // image node is created.
            if (_viewModel.IconUrl != string.Empty)
            {
                var icon = new WebImageNode(_game, _loader, true)
                {
                    Url = _viewModel.IconUrl
                };

                _popup.AddIcon(icon);
            }
            _popup.SetTitle(_viewModel.Title.ToUpperInvariant());
            _popup.SetType(_viewModel.Type);

            var @params = new TrophiesRewardParams(_viewModel.Rewards, _viewModel.TrophyGroup, _viewModel.TrophyIndex);

            AddChild<TrophiesRewardPresenter, TrophiesRewardParams, ITrophiesRewardView>(@params, _popup);

            if (_viewModel.Rewards.Any(p => p.RewardType == "200013"))
            {
                _popup.SetSpinsRewardFlow();
            }
            else
            {
                _popup.SetAdditionalSkuRewardFlow();
            }

            // When the modal finishes, Complete is called, so the presenter also ends when the
            // modal closes without any handled button.
            _viewContext.ShowModal(_popup, DisposeToken).Then(Complete, DisposeToken);

            return CompletedTask;
        }

        private async void OnAdditionalRewardCollected()
        {
            // Completed is checked first so clicks after completion do nothing. The result is
            // _opened, passed after the reward step.
            if (Completed) return;

            UpdateTrophyStatus();
            await TryCollectAdditionalReward();
            Complete(_opened);
        }

        private async Task TryCollectAdditionalReward()
        {
            if (_rewardCollected) return;

            _rewardCollected = true;

            // If any reward has type 0, only the first such amount is animated as flying coins and
            // no other SKU is applied. Example: a type 0 reward of 500 plus another reward of 3
            // flies 500 coins only.
            if (_viewModel.Rewards.Any(p => p.RewardType == "0"))
            {
                var amount = _viewModel.Rewards.First(p => p.RewardType == "0").RewardAmount;

                // An amount of 0 or less skips the animation.
                if (amount > 0)
                    await _animationCommand.Execute(new CoinsFlyFixedAnimationParameters(_popup.CoinsTarget, amount, 0));
            }
            else
            {
                // When there are no coins, only the first reward that is neither type 0 nor 200013
                // is applied; if there is none, nothing happens.
                var sku = _viewModel.Rewards.FirstOrDefault(p => p.RewardType != "0" && p.RewardType != "200013");

                if (sku != null)
                {
                    _skuRewardApplier.Apply(sku);
                }
            }
        }

        private async void OnSpinsCollected()
        {
            if (Completed) return;

            UpdateTrophyStatus();

            var rewardSku = _viewModel.Rewards.FirstOrDefault(p => p.RewardType == "200013");

            // Animates from the stored balance by the reward amount, so a balance of 5 and a
            // reward of 10 gives (5, 10); a missing reward gives 0.
            await _popup.AnimateSpinsProgress(_viewModel.CurrentSpinBalance, rewardSku?.RewardAmount ?? 0);

            // Checked again because the presenter may complete during the animation. This handler
            // never completes the presenter itself.
            if (Completed) return;

            await TryCollectAdditionalReward();
        }

        private void OnCloseClicked()
        {
            _analytics.SendNotificationClosed();
            // Close goes through the same status refresh, single reward grant and completion as
            // collecting.
            OnAdditionalRewardCollected();
        }

        private void UpdateTrophyStatus()
        {
            var machineId = _machineInfoStorage.MachineId;
            if (machineId != 0)
            {
                // Load is not awaited and takes no cancellation, so the flow continues while the
                // machine info reloads. A machine id of 0 skips it.
                _loadTrophiesMachineInfoCommand.Load(machineId, System.Threading.CancellationToken.None);
            }
        }

        private async void OnSpinNowClicked()
        {
            if (Completed) return;

            // The button stays disabled while the machine opens in a child view context, which is
            // disposed afterwards.
            _popup.ToggleSpinsButton(false);

            _analytics.SendNotificationSpinNow();

            var childContext = _viewContext.CreateChild();
            await _openTrophiesMachineCommand.Execute(childContext);
            _popup.ToggleSpinsButton(true);
            childContext.DisposeIfNotNull();

            // This path completes directly and does not call TryCollectAdditionalReward.
            Complete(_opened);
        }

        private void OnOpened()
        {
            _opened = true;
        }

        private void Subscribe()
        {
            _popup.CollectAdditionalSkuClicked += OnAdditionalRewardCollected;
            _popup.CollectSpins += OnSpinsCollected;
            _popup.CloseClicked += OnCloseClicked;
            _popup.SpinNowClicked += OnSpinNowClicked;
            _popup.Opened += OnOpened;
        }

        private void Unsubscribe()
        {
            _popup.Opened -= OnOpened;
            _popup.CollectAdditionalSkuClicked -= OnAdditionalRewardCollected;
            _popup.CollectSpins -= OnSpinsCollected;
            _popup.CloseClicked -= OnCloseClicked;
            _popup.SpinNowClicked -= OnSpinNowClicked;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }
    }
}
