/*
 * Builds the arena's milestone trail and handles the trail's collect and lock clicks.
 * InitializeView first loads one icon per SKU unit of every prize. It then walks the milestones in
 * order, adding a dot entry for each step before a milestone and a milestone entry at the
 * milestone's required step, and hands the list to the view. Collect clicks claim prizes behind an
 * overlay, then play a coin fly or the SKU post-processor for each claimed prize. Lock clicks on
 * paid prizes open the payment presenter. While a click's flow runs, its handler is unsubscribed,
 * and it is resubscribed afterwards unless the presenter completed. Failures show an
 * ErrorPresenter and then raise RequestCloseArena.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.V3.Ext.Utils;
using SF.Common;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.SkuHandler.API.Command;
using BRITEVEX.XHunt.Arena.Analytics;
using BRITEVEX.XHunt.Arena.Interactor;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.XHunt.Arena.View.Data;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Payments.Presenter;
using Autofac;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Misc.Api.CommonTypes;
using BRITEVEX.XHunt.Arena.Common;
using BRITEVEX.XHunt.Common.Utils;
using XLog;

namespace BRITEVEX.XHunt.Arena.Presenter
{
    internal class XHuntArenaMilestonesPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(XHuntArenaMilestonesPresenter));

        private readonly IXHuntArenaMilestonesView _view;
        private readonly IXHuntArenaMilestonesInteractor _interactor;
        private readonly IXHuntCustomSkuIconProvider _skuIconProvider;
        private readonly IXHuntSkuTextProvider _skuTextProvider;
        private readonly XHuntArenaMilestonesParameters _parameters;

        private readonly IShowCoinsFlyFixedAnimationCommand _coinsAnimationCommand;
        private readonly ICommandFactory _commandFactory;
        private readonly IOverlay _overlay;
        private readonly IXHuntArenaEventAggregator _arenaEventAggregator;
        private readonly IViewContext _viewContext;
        private readonly IXHuntArenaAnalytics _arenaAnalytics;
        private readonly IXHuntContext _context;

        public XHuntArenaMilestonesPresenter(IXHuntArenaMilestonesView view, XHuntArenaMilestonesParameters parameters,
            IXHuntArenaMilestonesInteractor interactor,
            IXHuntCustomSkuIconProvider skuIconProvider, IXHuntSkuTextProvider skuTextProvider,
            IShowCoinsFlyFixedAnimationCommand coinsAnimationCommand, ICommandFactory commandFactory,
            IOverlay overlay, IXHuntArenaEventAggregator arenaEventAggregator, IViewContext viewContext,
            IXHuntArenaAnalytics arenaAnalytics, IXHuntContext context)
        {
            _view = view;
            _interactor = interactor;
            _skuIconProvider = skuIconProvider;
            _skuTextProvider = skuTextProvider;
            _parameters = parameters;

            _coinsAnimationCommand = coinsAnimationCommand;
            _commandFactory = commandFactory;
            _overlay = overlay;
            _arenaEventAggregator = arenaEventAggregator;
            _viewContext = viewContext;
            _arenaAnalytics = arenaAnalytics;

            _context = context;
        }

        protected override Task OnInitialize()
        {
            // The returned chain includes InitializeView, so initialization waits for icon loading
            // and SetMilestones.
            return Observable.FromAsync(InitializeView).Catch(OnException, DisposeToken);
        }

        protected override void OnDispose()
        {
            // These run even if InitializeView failed or stopped before subscribing.
            UnsubscribeCollectClicked();
            UnsubscribeLockClicked();
        }

        private async Task<Unit> InitializeView()
        {
            var chaseMilestones = _interactor.ChaseMilestones;

            var steps = _interactor.ChaseSteps;

            var milestoneOffIcon = _interactor.MilestoneOffIcon;
            var milestoneOnIcon = _interactor.MilestoneOnIcon;
            var milestoneBgFree = _interactor.MilestoneBgFreeIcon;
            var milestoneBgPaid = _interactor.MilestoneBgPaidIcon;

            var pointOffIcon = _interactor.PointOffIcon;
            var pointOnIcon = _interactor.PointOnIcon;

            // currentStep advances once per dot and once per milestone, so it matches the step
            // number of the entry being added. For example, milestones at steps 3 and 5 with
            // ChaseSteps 4 give: dot 1, dot 2, milestone 3, dot 4, milestone 5. All three dots are
            // active.
            var currentStep = 1;
            var trailStepsViewData = new List<TrailMilestoneStepViewData>();

            var xHuntChaseMilestoneStates = chaseMilestones.ToArray();

            var iconsData = await FillIconsData(xHuntChaseMilestoneStates);
            if (Completed)
            {
                return Unit.Nothing;
            }

            foreach (var milestone in xHuntChaseMilestoneStates)
            {
                for (var addStep = currentStep; addStep < milestone.Config.StepsRequired; addStep++)
                {
                    // currentStep equals addStep here, so a dot is active when its step is at or
                    // below the player's steps.
                    var isActive = currentStep <= steps;

                    var icon = isActive ? pointOnIcon : pointOffIcon;

                    // Only a dot at step 1 gets the flag, so a first milestone requiring step 1
                    // leaves no dot flagged.
                    var isFirst = addStep == 1;

                    var pointData = new TrailDotStepViewData(addStep, isActive, icon, isFirst);

                    trailStepsViewData.Add(pointData);

                    currentStep++;
                }

                var msNumber = milestone.Config.StepsRequired.ToString();

                var icon2 = milestone.HasPassed ? milestoneOnIcon : milestoneOffIcon;

                // Every milestone entry gets the same iconsData dictionary, keyed by prize config.
                // If loading failed, that dictionary is empty.
                var milestoneData = new TrailMilestoneViewData(milestone.Config.StepsRequired, milestone, msNumber, iconsData, icon2, milestoneBgFree, milestoneBgPaid);

                trailStepsViewData.Add(milestoneData);

                currentStep++;
            }

            var viewData = new TrailViewData(trailStepsViewData, _interactor.LayoutConfig, _interactor.ScrollDirection);

            _view.SetMilestones(viewData);

            SubscribeCollectClicked();
            SubscribeLockClicked();

            return Unit.Nothing;
        }

        private async Task<Dictionary<XHuntChaseMilestonePrizeConfig, TrailMilestoneIconViewDataContainer>> FillIconsData(
            XHuntChaseMilestoneState[] xHuntChaseMilestoneStates)
        {
            var iconsData = new Dictionary<XHuntChaseMilestonePrizeConfig, TrailMilestoneIconViewDataContainer>();


            // The flattening order is milestone, then prize, then SKU unit. The loop below
            // consumes icons in exactly this order with a running index, so the two must stay in
            // step. Each SKU is paired with its prize's override image asset name.
            var skuBundleNamePairs = xHuntChaseMilestoneStates
                .SelectMany(ms => ms.Config.Prizes)
                .SelectMany(p => p.Bundle.AllSkuUnits.Select(sku => Tuple.Create(sku, p.ClientInfo.OverrideImageAssetName)))
                .ToArray();

            var icons = await _skuIconProvider.ProvideWithCreate(skuBundleNamePairs, _context.ChaseId);

            if (Completed)
            {
                return null;
            }

            // Both failure paths log and return an empty dictionary, so the trail is still built,
            // just without prize icons.
            if (icons == null)
            {
                Log.Error("Can't load sku icons");
                return iconsData;
            }

            if (icons.Length != skuBundleNamePairs.Length)
            {
                Log.Error("Not all Skus have icons");
                return iconsData;
            }

            var i = 0;
            foreach (var xHuntChaseMilestoneState in xHuntChaseMilestoneStates)
            {
                foreach (var config in xHuntChaseMilestoneState.Config.Prizes)
                {
                    var iconViewData = new Dictionary<BundleSkuUnitModel, TrailMilestoneIconViewData>();

                    // A prize config seen twice overwrites its earlier container through the
                    // indexer.
                    iconsData[config] = new TrailMilestoneIconViewDataContainer(iconViewData);

                    foreach (var sku in config.Bundle.AllSkuUnits)
                    {
                        var skuText = _skuTextProvider.GetSkuText(sku);

                        // i walks icons in the same order skuBundleNamePairs was built, and the
                        // length check above keeps it in range.
                        var iconNode = icons[i++];

                        iconViewData[sku] = new TrailMilestoneIconViewData(iconNode, skuText);
                    }
                }
            }

            return iconsData;
        }

        private void SubscribeCollectClicked()
        {
            _view.MilestoneCollectClicked += OnMilestoneCollectClicked;
        }

        private void UnsubscribeCollectClicked()
        {
            _view.MilestoneCollectClicked -= OnMilestoneCollectClicked;
        }

        private async void OnMilestoneCollectClicked(XHuntChaseMilestonePrizeConfig[] prizes)
        {
            // Unsubscribing first makes repeated collect clicks ignored until this flow ends.
            UnsubscribeCollectClicked();

            await Observable.FromAsync(() => CollectRewardFlow(prizes)).Catch(OnException, DisposeToken);

            if (Completed)
            {
                return;
            }

            SubscribeCollectClicked();
        }

        private void SubscribeLockClicked()
        {
            _view.MilestoneLockClicked += OnMilestoneLockClicked;
        }

        private void UnsubscribeLockClicked()
        {
            _view.MilestoneLockClicked -= OnMilestoneLockClicked;
        }

        private async void OnMilestoneLockClicked(XHuntChaseMilestonePrizeConfig prize)
        {
            // Only paid prizes react, and only when no pass is owned and the payment screen is
            // allowed.
            if (prize.Type != XHuntChaseMilestoneType.Paid)
            {
                return;
            }

            if (_interactor.HasPass || !_interactor.ShowPaymentScreen)
            {
                return;
            }

            UnsubscribeLockClicked();

            await Observable.FromAsync(GoToPassFlow).Catch(OnException, DisposeToken);

            if (Completed)
            {
                return;
            }

            SubscribeLockClicked();
        }

        private async Task<Unit> GoToPassFlow()
        {
            _arenaAnalytics.LogXHuntArenaClick("arena-activate-from-milestone-click");

            // The payment presenter runs in a child view context and is awaited until it finishes,
            // keeping the lock click unsubscribed meanwhile.
            await AddChild<XHuntPaymentPresenter>(c =>
            {
                c.RegisterInstance(_viewContext.CreateChild()).As<IViewContext>();
            }).Observe();

            return Unit.Nothing;
        }

        private async Task<Unit> CollectRewardFlow(XHuntChaseMilestonePrizeConfig[] prizes)
        {
            // The overlay covers the claim request. OnException also hides it, so a throwing
            // CollectRewards does not leave it shown.
            _overlay.ShowOverlay();

            var collected = await _interactor.CollectRewards(prizes);

            _overlay.HideOverlay();

            // collected holds one flag per prize, indexed like prizes. If none is true, nothing is
            // animated.
            if (Completed || !collected.Any(val => val))
            {
                return Unit.Nothing;
            }

            for (var i = 0; i < prizes.Length; i++)
            {
                if (!collected[i])
                {
                    continue;
                }

                var prize = prizes[i];

                var coinsReward = _interactor.GetCoinsReward(prize);

                // A coin reward that is not insignificant at the 0.01 tolerance plays the coin fly
                // into CoinsBounds and skips the SKU post-processor. Any other prize passes its
                // bundle's SKU units to the post-processor command.
                if (!coinsReward.IsInsignificant(0.01))
                {
                    var coinsParams = new CoinsFlyFixedAnimationParameters(_parameters.CoinsBounds, coinsReward);

                    // Each animation is awaited, so collected prizes play one after another.
                    await _coinsAnimationCommand.Execute(coinsParams);

                    continue;
                }

                await _commandFactory.Get<ISkuHandlerPostProcessorCommand>().Execute(prize.Bundle.AllSkuUnits);
            }

            return Unit.Nothing;
        }

        private Task<Unit> OnException(Exception ex)
        {
            _overlay.HideOverlay();

            // The arena close request is raised only after the error presenter finishes.
            return AddChild<ErrorPresenter, Exception>(ex)
                .Observe()
                .Then(_arenaEventAggregator.RequestCloseArena.Raise, DisposeToken);
        }
    }
}
