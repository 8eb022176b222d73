/*
 * Counts down to an adventure's finish time and, when it is reached, sends the player back to the
 * lobby, optionally showing an end-of-event popup first. The ticker is created in OnInitialize,
 * started in OnStart and stopped in OnStop, and calls Timeout when the remaining time runs out.
 * Timeout raises AdventureTimeoutEvent, loads the popup's assets, customizes its logo and shows
 * it, then raises AdventureTimeoutGoToLobbyEvent and completes.
 */
using System;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Adventures.Events;
using BRITEVEX.Adventures.View.Popups;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Adventures.Controller.Popups
{
    public class AdventuresTimeoutController : UIControllerWithResultBase
    {
        /// <summary>
        /// Constructor input. NeedToShowPopup defaults to true; false leaves only the lobby event
        /// and Complete when the time runs out.
        /// </summary>
        public class Parameters
        {
            public readonly bool NeedToShowPopup;
            public readonly DateTime FinishTime;
            public readonly string AssetKey;

            public Parameters(DateTime finishTime, string assetKey, bool needToShowPopup = true)
            {
                FinishTime = finishTime;
                NeedToShowPopup = needToShowPopup;
                AssetKey = assetKey;
            }
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresTimeoutController");

        private readonly bool _needToShowPopup;
        private readonly DateTime _endTime;
        private readonly ICommandFactory _commandFactory;
        private readonly string _assetKey;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private AdventureSecondsTicker _secondsTicker;

        public AdventuresTimeoutController(
            Parameters parameters,
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ICommandFactory commandFactory,
            IRemoteAssetsHandler assetsHandler)
            : base(uiFactory, overlayFactory)
        {
            _commandFactory = commandFactory;
            _endTime = parameters.FinishTime;
            _needToShowPopup = parameters.NeedToShowPopup;
            _assetKey = parameters.AssetKey;
            _assetsHandler = assetsHandler;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
            // Remaining time is FinishTime minus the current UTC time at initialization. The
            // per-tick callback does nothing, so only reaching the end matters.
            _secondsTicker = new AdventureSecondsTicker(Canvas.GetFramePulse(), _endTime - DateTime.UtcNow,
                t => { }, Timeout);
        }

        protected override void OnStart()
        {
            _secondsTicker.Start();
        }

        private async void Timeout()
        {
            // When the controller is no longer alive at timeout, no events are dispatched and only
            // Complete runs.
            if (IsControllerAlive)
            {
                if (_needToShowPopup)
                {
                    // The timeout event is dispatched before any download, so asset loading does
                    // not delay it.
                    DispatchBubblingEvent(new AdventureTimeoutEvent());

                    const string tag = "adventures_popups_end_of_event";
                    if (!await _assetsHandler.RequestAndWait(tag, StopToken))
                    {
                        Log.Error("Failed to load resources associated with tag '" + tag + "'.");
                        // On a failed download the popup is skipped, but the lobby event and
                        // Complete are still issued.
                        if (IsControllerAlive)
                            DispatchBubblingEvent(new AdventureTimeoutGoToLobbyEvent());
                        Complete(Unit.Nothing);
                        return;
                    }

                    var timeoutView = await UIFactory.CreateAndInitializeAsync<AdventuresTimeoutPopup>();

                    // Returning here after the controller has stopped skips both the lobby event
                    // and Complete.
                    if (!IsControllerAlive)
                        return;

                    // as required by ART team we only allow customizing the logo
                    var customized = await _commandFactory.Get<IDynamicAssetsCustomizationCommand>()
                        .CustomizeAsMedia(
                            _assetKey,
                            AdventuresDynamicAssetsComposer.LogoOnlyAssetsList,
                            timeoutView,
                            DynamicAssetsCustomizationStrategy.All,
                            StopToken);

                    if (!IsControllerAlive)
                        return;

                    // When customization fails the popup is skipped, but the lobby event below is
                    // still dispatched.
                    if (customized)
                        await ShowPopup(timeoutView);
                }

                if (IsControllerAlive)
                    DispatchBubblingEvent(new AdventureTimeoutGoToLobbyEvent());
            }

            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
            _secondsTicker.Stop();
        }

        protected override void OnDispose()
        {
        }
    }
}
