/*
 * Shows the popup that says the elevator mini game cannot be played. Execute loads the popup's
 * assets first, behind a view overlay if one is asked for, and stops if the token was cancelled
 * meanwhile. If the assets loaded, it creates the elevator popup and sets its layout from the
 * popup type. Otherwise it falls back to the generic error popup. Each popup goes through a
 * state-dependent show component matching its result type, and is disposed once that component
 * returns.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.ElevatorMiniGameAsSku.Common.AssetsLoading;
using BRITEVEX.ElevatorMiniGameAsSku.Common.Popup;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Model;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.View;
using Monosyne;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Command
{
    internal class ElevatorMiniGameShowUnavailablePopupCommand : IElevatorMiniGameShowUnavailablePopupCommand
    {
        private readonly IElevatorMiniGameAsSkuAssetsLoadingInteractor _assetsInteractor;
        private readonly IUIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        /// <summary>
        /// There are two show components because the two popups close with different result types:
        /// Unit for the elevator popup and GenericPopupResult for the error popup.
        /// </summary>
        private readonly ShowPopupDependingOnApplicationStateComponent<Unit> _showPopupComponent;
        private readonly ShowPopupDependingOnApplicationStateComponent<GenericPopupResult> _showGenericPopupComponent;

        public ElevatorMiniGameShowUnavailablePopupCommand(
            IElevatorMiniGameAsSkuAssetsLoadingInteractor assetsInteractor, 
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ShowPopupDependingOnApplicationStateComponent<Unit> showPopupComponent,
            ShowPopupDependingOnApplicationStateComponent<GenericPopupResult> showGenericPopupComponent)
        {
            _assetsInteractor = assetsInteractor;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _showPopupComponent = showPopupComponent;
            _showGenericPopupComponent = showGenericPopupComponent;
        }

        public async Task Execute(
            GameUnavailablePopupType popupType, 
            CancellationToken stopToken,
            IViewContext viewContext,
            bool withOverlay)
        {
            bool assetsLoaded = await LoadAssets(withOverlay, viewContext, stopToken);
            
            // Cancellation is checked after the load so that no popup is created for a flow that
            // was stopped while assets were loading.
            if (stopToken.IsCancellationRequested)
                return;
            
            if (assetsLoaded)
                await ShowPopup(await CreateAndInitPopupView(popupType, stopToken), _showPopupComponent, stopToken, viewContext);
            else
                // If the assets did not load, the generic popup is used instead, because it needs none
                // of the elevator scene. It closes with its own result type, so its own component shows it.
                await ShowPopup(await _uiFactory.CreateAndInitializeAsync<GenericErrorPopup>(stopToken), _showGenericPopupComponent, stopToken, viewContext);
        }

        private static async Task ShowPopup<T>(PopupV3<T> popup, ShowPopupDependingOnApplicationStateComponent<T> showPopupComponent, CancellationToken stopToken, IViewContext viewContext)
        {
            // A null popup means the factory produced nothing; DisposeIfNotNull covers both that
            // case and a cancelled token holding a real popup.
            if (stopToken.IsCancellationRequested || popup == null)
            {
                popup.DisposeIfNotNull();
                return;
            }
            
            await showPopupComponent.TryShowPopup(popup, stopToken, viewContext);
            // The popup is disposed after TryShowPopup returns, whether or not it was actually
            // shown.
            popup.Dispose();
        }

        private async Task<bool> LoadAssets(bool withOverlay, IViewContext viewContext, CancellationToken stopToken)
        {
            // The overlay is shown only when it is requested and there is a view context to show
            // it in; otherwise the same load runs without one.
            if (withOverlay && viewContext != null)
            {
                // The using block disposes the overlay handle when the load finishes or throws, so
                // the overlay covers exactly the load.
                using (_overlayFactory.Show(viewContext))
                {
                    return await _assetsInteractor.LoadAssets("elevator_mini_game_unavailable_popup", stopToken);
                }
            }
            return await _assetsInteractor.LoadAssets("elevator_mini_game_unavailable_popup", stopToken);
        }

        private async Task<PopupV3<Unit>> CreateAndInitPopupView(GameUnavailablePopupType popupType, CancellationToken stopToken)
        {
            ElevatorMiniGameUnavailablePopup popup = await _uiFactory.CreateAndInitializeAsync<ElevatorMiniGameUnavailablePopup>(stopToken);
            // The null-conditional lets a null popup pass through to ShowPopup, which skips
            // showing it.
            popup?.SetViewType(popupType);
            return popup;
        }
    }
}
