/*
 * Shows the generic error popup as a modal in the given view context and stops early whenever the
 * stop token is cancelled. The context stays locked for the whole operation. An overlay is shown
 * only while the popup is being created. The popup is disposed either when creation is abandoned
 * or after the modal finishes.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Shared;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class ShowOopsPopupCommand : IShowOopsPopupCommand
    {
        private readonly IOverlayFactory               _overlayFactory;
        private readonly IUIFactory                    _uiFactory;

        public ShowOopsPopupCommand(IOverlayFactory               overlayFactory,
                                    IUIFactory                    uiFactory)
        {
            _overlayFactory               = overlayFactory;
            _uiFactory                    = uiFactory;
        }

        public async Task Execute(IViewContext viewContext, CancellationToken stopToken)
        {
            if (stopToken.IsCancellationRequested)
            {
                return;
            }

            // Waiting for the lock ignores stopToken, so cancellation is checked again once the
            // lock is held.
            using (var lockedContext = await viewContext.Lock(default(CancellationToken)))
            {
                if (stopToken.IsCancellationRequested)
                {
                    return;
                }

                GenericErrorPopup popup;
                using (_overlayFactory.Show(lockedContext))
                {
                    popup = await _uiFactory.CreateAndInitializeAsync<GenericErrorPopup>(stopToken);
                    if (popup == null ||
                        stopToken.IsCancellationRequested)
                    {
                        // A popup that was created just as cancellation arrived is disposed here,
                        // because the using block below is never reached.
                        popup?.Dispose();
                        return;
                    }

                    popup.SomethingWentWrong();
                }

                using (popup)
                {
                    await lockedContext.ShowModal(popup, stopToken);
                }
            }
        }
    }
}
