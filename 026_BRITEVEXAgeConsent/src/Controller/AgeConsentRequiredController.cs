/*
 * Loads remote assets, shows a popup asking for the user's age, logs the answer and saves it
 * through the age consent service, then completes with no value. Aliveness is checked again after
 * asset loading, after popup creation and after the popup is shown, so a torn-down controller
 * cancels instead of saving. Disposal unhooks the support button handler and disposes the popup.
 */
using Core;
using DynamicConfig;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AgeConsent.Service;
using BRITEVEX.AgeConsent.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Monosyne.Components;
using XLog;

namespace BRITEVEX.AgeConsent.Controller
{
    public class AgeConsentRequiredController : AgeConsentControllerBase
    {
        private AgeConsentRequiredPopup _popup;
        /// <summary>
        /// Receives the user's answer after the popup returns.
        /// </summary>
        private readonly IAgeConsentService _ageConsentService;

        public AgeConsentRequiredController( IUIFactory uiFactory, IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler, IAgeConsentService ageConsentService, 
                                                IBrowser browser, IDynamicConfig dynamicConfig) : base( uiFactory, overlayFactory, assetsHandler, browser, dynamicConfig)
        {
            _ageConsentService = ageConsentService;
        }

        protected override async void OnStart()
        {
            await HandleAssetsLoading();
            if (Result.IsCanceled || !IsControllerAlive)
            {
                return;
            }
                

            _popup = await UIFactory.CreateAndInitializeAsync<AgeConsentRequiredPopup>();
            _popup.OnBtnSupportClicked += OnBtnSupportClicked;

            if (!IsControllerAlive)
            {
                Cancel();
                return;
            }

            // The awaited show result carries the user's answer in Result, which is a string
            // because it is passed to SaveUserAnswer.
            var result = await ViewContext.Show(_popup, StopToken, ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());

            // The user may close the flow while the popup is open; cancelling here means no answer
            // is logged or saved.
            if (!IsControllerAlive)
            {
                Cancel();
                return;
            }

            Log.Info("User age is " + result.Result);

            // The returned ApiResponse is not inspected, so completion follows whatever the
            // response contains.
            await _ageConsentService.SaveUserAnswer(result.Result);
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

        private static readonly Logger Log = LogManager.Default.GetLogger("AgeConsentRequiredPopup");
    }
}
