/*
 * Presenter that starts showing queued games when the listener interactor reports that the first
 * one has arrived. It attaches to GameTriggered on initialize and detaches on dispose.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Viper;
using BRITEVEX.WhammyMinigame.Monitoring.Notification.Interactor;

namespace BRITEVEX.WhammyMinigame.Monitoring.Notification.Presenter
{
    public class WhammyMinigameReceivedListenerPresenter : PresenterBase
    {
        private readonly IWhammyMinigameReceivedListenerInteractor _receivedListenerInteractor;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IViewContext _viewContext;

        public WhammyMinigameReceivedListenerPresenter(
            IWhammyMinigameReceivedListenerInteractor receivedListenerInteractor,
            GenericCommandProxy commandProxy,
            IViewContext viewContext
        )
        {
            _receivedListenerInteractor = receivedListenerInteractor;
            _commandProxy = commandProxy;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            _receivedListenerInteractor.GameTriggered += OnGameTriggered;
            return Task.CompletedTask;
        }

        /// <summary>
        /// This is async void because it is an event handler. ShowGames receives DisposeToken, so
        /// disposing the presenter stops the loop after the game currently shown and leaves later
        /// ids in storage.
        /// </summary>
        private async void OnGameTriggered()
        {
            await _receivedListenerInteractor.ShowGames(_viewContext, DisposeToken);
        }

        protected override void OnDispose()
        {
            // The null check keeps OnDispose from failing if the constructor received no
            // interactor.
            if (_receivedListenerInteractor != null)
            {
                _receivedListenerInteractor.GameTriggered -= OnGameTriggered;
            }
        }
    }
}
