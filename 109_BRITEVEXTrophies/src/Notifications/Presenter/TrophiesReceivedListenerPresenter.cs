/*
 * Shows newly received trophies as popups, one after another, once a loading presenter reports
 * success and the view context is allowed to show. Processing can start from three places:
 * initialization, each item added to the interactor's pending collection, and the machine-activity
 * interactor's BecomeIdle event. After a pending item is added, processing runs at once while the
 * application is loading, and otherwise only if the machine is idle. A game-launch bus message
 * sets a flag that stops any later popups. OnDispose removes the BecomeIdle handler and disposes
 * the stored subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common;
using SF.Common.View.Communication;
using BRITEVEX.Trophies.Loading.Presenter;
using BRITEVEX.Trophies.Notifications.Interactor;
using BRITEVEX.Trophies.Notifications.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.Trophies.Notifications.Presenter
{
    public class TrophiesReceivedListenerPresenter : PresenterBase
    {
        private readonly ITrophiesReceivedInteractor _receivedInteractor;

        private readonly IObservableViewContext _viewContext;
        /// <summary>
        /// Set to true by the "StartGameLaunch" bus message. While true, ProcessNewTrophiesInternal
        /// returns after loading and before showing any popup. Nothing in this class sets it back
        /// to false.
        /// </summary>
        private bool _gameSwitching;

        private readonly ITrophiesMachineActivityInteractor _machineActivityInteractor;
        private readonly IEventBusService _busService;
        /// <summary>
        /// Holds the disposables created in OnInitialize so that OnDispose can release them all
        /// together.
        /// </summary>
        private List<IDisposable> _subscriptions  = new List<IDisposable>();

        public TrophiesReceivedListenerPresenter(
            ITrophiesReceivedInteractor receivedInteractor,
            IObservableViewContext viewContext,
            ITrophiesMachineActivityInteractor machineActivityInteractor,
            IEventBusService busService
        )
        {
            _receivedInteractor = receivedInteractor;
            _viewContext = viewContext;
            _machineActivityInteractor = machineActivityInteractor;
            _busService = busService;
        }

        protected override Task OnInitialize()
        {
            // Handles trophies that are already pending at startup. The add subscription below
            // only covers items that arrive later.
            ProcessNewTrophiesInternal();

            _subscriptions.Add(_receivedInteractor.PendingTrophies.SubscribeAdd(item => OnPendingTrophiesUpdated()));
            _subscriptions.Add(_busService.SubscribeSimple("BRITEVEX.Shared:Games","StartGameLaunch",()=> _gameSwitching=true));
            _machineActivityInteractor.BecomeIdle += ProcessNewTrophiesInternal;

            return CompletedTask;
        }

        private bool CanProcessTrophies()
        {
            return _receivedInteractor.HasNewTrophies
                   && _viewContext.CanViewContextShow;
        }

        /// <summary>
        /// Starts again from the top on every trigger. The checks are repeated after each await
        /// because the presenter may have completed, or the view or machine state may have changed,
        /// while a child presenter was open.
        /// </summary>
        private async void ProcessNewTrophiesInternal()
        {
            if (!CanProcessTrophies())
                return;

            if (Completed) return;

            var result = await AddChild<TrophiesLoadingPresenter, TrophiesLoadingData>(TrophiesLoadingData.FromTag("trophiesReceivingPopup"))
                .ObserveWithResult();
            // A false result from the loading presenter cancels the whole pass, and no popups are
            // shown.
            if (!result || Completed) return;

            // While attached to the application and the machine is busy, it returns here. A later
            // BecomeIdle event calls this method again.
            if (_viewContext.ViewContextApplicationState == SF.Common.GameState.ApplicationState.Attached &&
                !_machineActivityInteractor.IsIdle) return;

            if (!_viewContext.CanViewContextShow || _gameSwitching) return;

            if (Completed) return;

            // Drains the queue one popup at a time, because each popup is awaited before the next
            // item is dequeued. Trophies added while a popup is open are shown in the same loop.
            while (_receivedInteractor.HasNewTrophies)
            {
                var trophyItem = _receivedInteractor.DequeueTrophies();
                var popupResult = await AddChild<TrophiesReceivedPopupPresenter, TrophiesReceivedViewModel>(trophyItem)
                    .ObserveWithResult();
                // Completes the item's handle with the popup's result, so that whoever queued the
                // trophy receives the outcome.
                trophyItem.Handle.TrySetResult(popupResult);

                if (Completed) return;
            }
        }

        private void OnPendingTrophiesUpdated()
        {
            //when loaded - process trophies immediately
            if (_viewContext.ViewContextApplicationState == SF.Common.GameState.ApplicationState.Loading)
            {
                ProcessNewTrophiesInternal();
            }
            else
            {
                //wait for machine activity if we are already in app
                if (_machineActivityInteractor.IsIdle)
                {
                    ProcessNewTrophiesInternal();
                }
            }
        }

        protected override void OnDispose()
        {
            // Unsubscribes the same method group that OnInitialize attached, so a disposed
            // presenter no longer reacts to idle events.
            _machineActivityInteractor.BecomeIdle -= ProcessNewTrophiesInternal;
            _subscriptions.DisposeAll();
        }
    }
}
