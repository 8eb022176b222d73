/*
 * Reopens unfinished wheel games once two conditions hold: the recovery service has announced this
 * game type as recoverable, and the view context is in the arena-loaded state. Either event sets
 * its flag and calls TryRecoverWOS. That method runs only when both flags are set, no run is in
 * progress and the view context can show. It then locks the view context, fetches the games to
 * recover and opens them one by one. Subscriptions start on initialize and end on dispose.
 */
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.Recovery.Api.EventBusParams;
using BRITEVEX.WheelOfStarsV2.Api.Context;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Common.Service;
using SF.Common.View.Communication;
using BRITEVEX.WheelOfStarsV2.Root.Command;
using System;
using System.Linq;

namespace BRITEVEX.WheelOfStarsV2.Bootstrap
{
    internal class WOSRecoveryController : ControllerBase
    {
        /// <summary>
        /// Announcements whose type list lacks this name are filtered out before
        /// OnRecoveryAvailable runs.
        /// </summary>
        private const string WOSRecoveryType = "WoS";

        private readonly IEventBusService _eventBusService;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IOpenWOSCommand _openWOSCommand;
        private readonly IWOSApi _wosApi;

        private IDisposable _eventBusSubscription;
        private bool _viewContextReady;
        private bool _recoveryAvailable;
        /// <summary>
        /// Blocks overlapping runs, since both events can fire again while TryRecoverWOS is
        /// awaiting.
        /// </summary>
        private bool _recoveryInProgress;


        public WOSRecoveryController(IEventBusService eventBusService, IObservableViewContext observableViewContext, IOpenWOSCommand openWOSCommand, IWOSApi wosApi)
        {
            _eventBusService = eventBusService;
            _observableViewContext = observableViewContext;
            _openWOSCommand = openWOSCommand;
            _wosApi = wosApi;
        }

        protected override void OnInitialize()
        {
            SubscribeForRecovery();
            SubscribeToArenaReady();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _eventBusSubscription?.Dispose();
            _observableViewContext.ViewContextChanged -= OnViewContextReady;
        }

        private void SubscribeForRecovery()
        {
            _eventBusSubscription = _eventBusService.Subscribe<RecoverableTypesParams>
            (
                "BRITEVEX.Recovery",
                "PublishRecoverableTypes",
                OnRecoveryAvailable,
                types => types.RecoverableTypes.Contains(WOSRecoveryType)
            );
        }

        private void SubscribeToArenaReady()
        {
            _observableViewContext.ViewContextChanged += OnViewContextReady;
        }

        private void OnRecoveryAvailable(RecoverableTypesParams types)
        {
            _recoveryAvailable = true;
            TryRecoverWOS();
        }

        private void OnViewContextReady()
        {
            if (_observableViewContext.ViewContextApplicationState == SF.Common.GameState.ApplicationState.ArenaLoaded)
            {
                _viewContextReady = true;
                TryRecoverWOS();
            }
            else
            {
                // Leaving the arena clears the flag, so recovery waits until the arena is loaded
                // again.
                _viewContextReady = false;
            }
        }

        private async void TryRecoverWOS()
        {
            if (_viewContextReady && _recoveryAvailable && !_recoveryInProgress && _observableViewContext.CanViewContextShow)
            {
                _recoveryInProgress = true;
                try
                {
                    // The context stays locked until every game has opened; the using block
                    // releases it even when an open throws.
                    using (var lockedContext = await _observableViewContext.ViewContext.Lock(DisposeToken))
                    {
                        var gamesToRecover = await _wosApi.GetGamesToRecover();

                        foreach (var gamesRecovery in gamesToRecover)
                        {
                            await _openWOSCommand.Execute(new WOSContext(lockedContext, gamesRecovery.collectionId, true, false));
                        }
                    }

                    // This line is reached only if every game opened without throwing; otherwise
                    // the flag stays set and the next event retries.
                    _recoveryAvailable = false;
                }
                finally
                {
                    // Reset on every exit so that a failed run does not block later ones.
                    _recoveryInProgress = false;
                }
            }
        }
    }
}
