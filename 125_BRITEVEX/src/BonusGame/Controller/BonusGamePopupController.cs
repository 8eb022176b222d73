/*
 * Shows bonus game popups requested through ShowBonusGamePopup events and interrupts the current
 * one on BackToLobby. Each request builds a popup through the activator from its id and game type.
 * The popup is shown in the shared view context, or in a child context when that one is locked,
 * under a fresh cancellation source that becomes the current interrupt source. Once the show ends,
 * the request's wait action is marked Skip unless disposal or an interruption cancelled it. Both
 * subscriptions live in one CompositeDisposable released on dispose.
 */
using Core.Utils;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View.Communication;
using XLog;
using System.Threading;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Popups;
using BRITEVEX.BonusGame.Registration;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.SlotEventDispatcher.EventData;

namespace BRITEVEX.BonusGame.Controller
{
    public class BonusGamePopupController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BonusGamePopupController");

        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly BonusGamePopupProviderActivator _bonusGamePopupProviderActivator;

        /// <summary>
        /// Holds only the latest popup's source; a newer popup replaces it, so BackToLobby cancels
        /// only the most recent one.
        /// </summary>
        private CancellationTokenSource _popupInterruptTokenSource;
        private CompositeDisposable _compositeDisposable;
        private IObservableViewContext _observableViewContext;

        public BonusGamePopupController(
            IEventBusSubscriber eventBusSubscriber,
            IObservableViewContext observableViewContext,
            BonusGamePopupProviderActivator bonusGamePopupProviderActivator)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _bonusGamePopupProviderActivator = bonusGamePopupProviderActivator;
            _observableViewContext = observableViewContext;
        }

        protected override void OnInitialize()
        {
            _compositeDisposable = new CompositeDisposable(
                _eventBusSubscriber.Subscribe<int>(
                    "General",
                    "BackToLobby",
                    (destination) =>
                    {
                        // Skips sources that are already cancelled, so repeated BackToLobby events
                        // cancel at most once.
                        if (_popupInterruptTokenSource != null && !_popupInterruptTokenSource.IsCancellationRequested)
                        {
                            _popupInterruptTokenSource.Cancel();
                        }
                    }),
                _eventBusSubscriber.Subscribe<WaitActionAndData>(
                    "BRITEVEX.BonusGame",
                    "ShowBonusGamePopup",
                    OnShowBonusGamePopup));
        }

        private async void OnShowBonusGamePopup(WaitActionAndData bonusGamePopupInfo)
        {
            var popupInfo = bonusGamePopupInfo.Data as BonusGamePopupInfo;
            CancellationTokenSource popupTokenSource = null;

            if (popupInfo != null)
            {
                var popup = _bonusGamePopupProviderActivator.Activator.Invoke(popupInfo.Id, popupInfo.GameType);
                
                if (popup != null)
                {
                    popupTokenSource = new CancellationTokenSource();
                    _popupInterruptTokenSource = popupTokenSource;
                    // A locked context gets a child context for the popup instead.
                    var context = _observableViewContext.ViewContext.IsLocked == false
                        ? _observableViewContext.ViewContext
                        : _observableViewContext.ViewContext.CreateChild();
                    
                    await popup.Show(context, popupTokenSource.Token, popupInfo.Data);
                }
            }
            else
            {
                Log.Warn("Incorrect type for ShowBonusGamePopup event data. Should be BonusGamePopupInfo. Popup will not be shown.");
            }

            // This check is also reached when the data has the wrong type or the activator returns
            // null. The token source is then null, so Skip is set unless the controller is being
            // disposed.
            if (DisposeToken.IsCancellationRequested || popupTokenSource?.IsCancellationRequested == true)
            {
                return;
            }

            // The wait action is marked Skip only when a popup finished without interruption or
            // when no popup was shown.
            bonusGamePopupInfo.WaitAction.Skip = true;
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Disposing releases both event subscriptions, so later BackToLobby or
            // ShowBonusGamePopup events are no longer handled.
            _compositeDisposable.Dispose();
        }
    }
}
