/*
 * Queues shiny game types announced on the event bus and restores them once the view context is
 * ready. A PublishRecoverableTypes event from BRITEVEX.Recovery adds types to the queue, and a
 * ViewContextChanged event marks the context ready; either one calls TriggerRecovery. Each attempt
 * dequeues at most one type, checks that the hero game feature is enabled for it and starts the
 * restore command without awaiting it.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Recovery.Controller
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Command;
    using EventBus;
    using HeroGame.Bootstrap.Verification;
    using Monosyne.Ext;
    using BRITEVEX.Recovery.Api.EventBusParams;
    using SF.Common.Controllers.Infra;
    using SF.Common.View.Communication;

    public class PuzzleCardGameRecoveryController : ControllerBase
    {      
        #region Fields

        private readonly IEventBusService _eventBusService;
        private readonly IRestorePuzzleCardGameCommand _restoreCommand;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IHeroGameFeatureVerificator _heroGameFeatureVerificator;
        private readonly string[] _shinyGameRecoveryTypes = {
            "ShinySlotoCityHero",
            "ShinyTvHero",
            "ShinyCelebrationsHero"
        };
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        private readonly ConcurrentQueue<string> _gamesToRecover = new ConcurrentQueue<string>();
        /// <summary>
        /// Set by the first ViewContextChanged and never cleared in this class.
        /// </summary>
        private bool _viewContextReady;

        #endregion

        public PuzzleCardGameRecoveryController(IEventBusService eventBusService, IRestorePuzzleCardGameCommand restoreCommand,
            IObservableViewContext observableViewContext, IHeroGameFeatureVerificator heroGameFeatureVerificator)
        {
            _observableViewContext = observableViewContext;
            _heroGameFeatureVerificator = heroGameFeatureVerificator;
            _eventBusService = eventBusService;
            _restoreCommand = restoreCommand;
        }

        #region Overrides of ControllerBase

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

        /// <summary>
        /// Disposes the event bus subscription and unhooks the handler added in
        /// SubscribeToArenaReady.
        /// </summary>
        protected override void OnDispose()
        {
            _disposables.DisposeAll();
            _observableViewContext.ViewContextChanged -= OnViewContextReady;
        }

        #endregion

        #region Subscribing

        private void SubscribeForRecovery()
        {
            _disposables.Add(_eventBusService.Subscribe<RecoverableTypesParams>("BRITEVEX.Recovery", "PublishRecoverableTypes", OnRecoveryAvailable));
        }

        private void SubscribeToArenaReady()
        {
            _observableViewContext.ViewContextChanged += OnViewContextReady;
        }

        #endregion

        #region EventHandling

        private void OnViewContextReady()
        {
            _viewContextReady = true;
            TriggerRecovery();
        }

        private void OnRecoveryAvailable(RecoverableTypesParams types)
        {
            // Only the three shiny types pass, and a type already waiting in the queue is skipped.
            // A type that was already dequeued can be queued again by a later event. For example,
            // publishing ShinyTvHero twice before the context is ready queues it once.
            var toRestore = types.RecoverableTypes.Where(t => _shinyGameRecoveryTypes.Contains(t)).Where(t => !_gamesToRecover.Contains(t)).ToList();

            foreach (var recoverableType in toRestore)
            {
                _gamesToRecover.Enqueue(recoverableType);
            }

            TriggerRecovery();
        }

        #endregion

        #region Launching

        private void TriggerRecovery()
        {
            // Nothing is dequeued unless a type is waiting, the context has signalled ready and
            // can show now; otherwise the type stays queued for the next event. With two queued
            // types, one call restores only the first, and the second waits for another trigger.
            if(_gamesToRecover.IsEmpty || !_viewContextReady || !_observableViewContext.CanViewContextShow ) return;

		    string gameType;
            if (_gamesToRecover.TryDequeue(out gameType))
            {
                TryRecoverPuzzleCardGame(gameType);
            }
        }

        private void TryRecoverPuzzleCardGame(string gameType)
        {
            if(!_heroGameFeatureVerificator.VerifyFeatureHeroGameEnable(gameType)) return;

            _restoreCommand.Execute(_observableViewContext.ViewContext, gameType, StopToken);
        }

        #endregion
    }
}
