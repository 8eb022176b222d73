/*
 * Shows the unlock-feature popup for a given level and acts on the player's choice. Level is set
 * by whoever creates the controller. OnStart checks that the unlock modal segment is enabled, asks
 * the service which feature unlocks at that level, loads the popup and switches it to that
 * feature's state before showing it. After the popup closes, the feature is marked AlreadyShown,
 * and HandleResult logs analytics and either starts the piggy bank purchase or opens an arena
 * destination. Complete(Unit.Nothing) ends the controller on each path except when it stopped
 * while the popup was showing.
 */
using Monosyne.Ext;
using SF.Common.View;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core;
using Core.Controllers.Infra.Events;
using Monosyne;
using SF.Common.Controllers.Infra;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.PiggyBank.API.Command;
using BRITEVEX.Segmentation.API;
using XLog;
using EventBus;
using Monosyne.Events;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.UnlockFeature.Model;
using BRITEVEX.UnlockFeature.View;

namespace BRITEVEX.UnlockFeature.Controllers
{
    public class UnlockFeaturePopupController : UIControllerWithResultBase
    {
        /// <summary>
        /// Features whose check-it-out action opens an arena screen; apart from BreakPiggyBank,
        /// which is handled separately, features missing here get no navigation.
        /// </summary>
        private static readonly Dictionary<GameFeature, ArenaDestination> FeaturesDestination = new Dictionary<GameFeature, ArenaDestination>()
        {
            {GameFeature.Competitions, ArenaDestination.Competition},
            {GameFeature.CollectAllStickers, ArenaDestination.Albums}
        };

        /// <summary>
        /// Level to look up, set through the creation callback in
        /// UnlockFeatureSubscriptionController.
        /// </summary>
        public int Level;

        private IDisposable _challengesClosedSubscription;

        private readonly UIFactory _uiFactory;
        private readonly IUnlockFeaturesService _featuresService;
        private readonly IFeatureProvider _featureProvider;
        private readonly CommandFactory _commandFactory;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IEventBusService _eventBusService;

        public UnlockFeaturePopupController(UIFactory uiFactory, 
            IUnlockFeaturesService featuresService,
            IFeatureProvider featureProvider, 
            IOverlayFactory overlayFactory, 
            CommandFactory commandFactory,
            SlotomaniaAnalytics analytics, 
            IEventBusService eventBusService) : base(uiFactory, overlayFactory)
        {
            _uiFactory = uiFactory;
            _featuresService = featuresService;
            _featureProvider = featureProvider;
            _commandFactory = commandFactory;
            _analytics = analytics;
            _eventBusService = eventBusService;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize() {}

        protected override async void OnStart()
        {
            if (!_featureProvider.IsSegmentIdEnabled(GameFeature.UnlockFeaturesModal)) 
            {
                Complete(Unit.Nothing);
                return;
            }
            var unlockFeature = _featuresService.GetUnlockFeatureToShow(Level);

            // Unknown means no feature at this level is still ReadyToShow; the feature's own
            // segment must also be enabled.
            if (unlockFeature != GameFeature.Unknown && _featureProvider.IsSegmentIdEnabled(unlockFeature))
            {
                // The popup's state ids are the enum's integer values as strings, so a feature
                // whose value is 204 selects state "204".
                var stateId = ((int)unlockFeature).ToString();

                var popup = await _uiFactory.CreateAndInitializeAsync<UnlockFeaturesPopup>();

                // The controller can be stopped while the popup loads; in that case, or if loading
                // returned null, it just completes.
                if (!IsControllerAlive || popup == null)
                {
                    Complete(Unit.Nothing);
                    return;
                }

                // If the scene has no state for this feature, nothing is shown and the feature
                // stays ReadyToShow.
                if (popup.HasStateId(stateId))
                {
                    _commandFactory.Get<IShowTutorialCommand>()
                        .Execute("UnlockFeature", this);

                    var result = await this.ShowPopup<UnlockFeaturePopupResult>(popup.WithState(stateId));
                    // A controller stopped during the popup returns without marking the feature or
                    // calling Complete.
                    if (!IsControllerAlive)
                    {
                        return;
                    }

                    // Marking AlreadyShown makes IsReadyToShow false, so this feature is not
                    // offered again until the repository is rebuilt.
                    _featuresService.UpdateUnlockFeatureState(unlockFeature, UnlockFeatureShownState.AlreadyShown);

                    await HandleResult(result, unlockFeature);
                }
            }

            Complete(Unit.Nothing);
        }

        private async Task HandleResult(OperationResult<UnlockFeaturePopupResult> result, GameFeature unlockFeature)
        {
            var unlockFeatureAnalyticsParam = ((int) unlockFeature).ToString(System.Globalization.CultureInfo.InvariantCulture);
            // A popup that did not complete is treated the same as the close button.
            if (!result.IsCompleted || result.Result == UnlockFeaturePopupResult.Close)
            {
                _analytics.LogEvent(ES.UnlockFeatureClosedActionEvent(unlockFeatureAnalyticsParam));
                return;
            }

            _analytics.LogEvent(ES.UnlockFeatureCheckItOutActionEvent(unlockFeatureAnalyticsParam));

            if (unlockFeature == GameFeature.BreakPiggyBank)
            {
                // The purchase is awaited, so Complete in OnStart runs only after it finishes.
                await _commandFactory.Get<IBuyBreakPiggyBankCommand>().Execute(this, true, false, TransactionSourceType.PIGGYBANK);
            }
            else if (FeaturesDestination.ContainsKey(unlockFeature)) 
            {
                // A bubbling event lets an enclosing controller handle navigation to the mapped
                // arena screen.
                DispatchBubblingEvent(new OpenArenaEvent(FeaturesDestination[unlockFeature]));
            }
        }

        protected override void OnStop() => _challengesClosedSubscription.DisposeIfNotNull();

        protected override void OnDispose() {}
    }
}
