/*
 * Loads remote assets, then builds and shows the popup for users whose age consent was declined,
 * and completes with no value once the show call returns. The popup's support button goes to the
 * base controller's handler, and disposal unhooks that handler and disposes the popup.
 */
using Core;
using DynamicConfig;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AgeConsent.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Components;

namespace BRITEVEX.AgeConsent.Controller
{
    public class AgeConsentDeclinedController : AgeConsentControllerBase
    {
        private AgeConsentDeclinedPopup _popup;

        public AgeConsentDeclinedController(IUIFactory uiFactory, IOverlayFactory overlayFactory,  IRemoteAssetsHandler assetsHandler, IBrowser browser, IDynamicConfig dynamicConfig) : base(uiFactory, overlayFactory,  assetsHandler, browser, dynamicConfig)
        {
        }

        protected override async void OnStart()
        {
            await HandleAssetsLoading();
            // Ends without showing anything if asset loading was cancelled or the controller was
            // torn down during the wait.
            if (Result.IsCanceled || !IsControllerAlive)
            {
                return;
            }
                
            _popup = await UIFactory.CreateAndInitializeAsync<AgeConsentDeclinedPopup>();
            _popup.OnBtnSupportClicked += OnBtnSupportClicked;

            // The controller can die while the popup is being created; because _popup is already
            // set, OnDispose still unsubscribes and disposes it.
            if (!IsControllerAlive)
            {
                Cancel();
                return;
            }
                
            await ViewContext.Show(_popup, StopToken, ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());
            Complete(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            if (_popup != null)
            {
                _popup.OnBtnSupportClicked -= OnBtnSupportClicked;
                _popup.Dispose();
            }
        }
    }
}
