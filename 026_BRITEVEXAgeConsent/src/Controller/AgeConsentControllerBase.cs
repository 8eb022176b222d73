/*
 * Base controller for the age consent flow that holds shared asset loading and support-link
 * behaviour. HandleAssetsLoading requests the age consent asset bundle. It cancels the controller
 * if the controller was stopped during the wait or if loading failed; on failure it first shows a
 * service error popup. SetSupportToken stores a token that OnBtnSupportClicked later uses to
 * choose between the support form URL and the general support URL, so the token takes effect only
 * if set before the click.
 */
using Core;
using Monosyne;
using BRITEVEX.AgeConsent.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using System.Threading.Tasks;
using XLog;
using DynamicConfig;

namespace BRITEVEX.AgeConsent.Controller
{
    public class AgeConsentControllerBase : UIControllerWithResultBase<Unit>
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IBrowser _browser;
        private readonly IDynamicConfig _dynamicConfig;
        /// <summary>
        /// Optional; null or empty makes the support button open the general support page instead
        /// of the form.
        /// </summary>
        private string _supportToken;

        private static readonly Logger Log = LogManager.Default.GetLogger("AgeConsentControllerBase");

        protected AgeConsentControllerBase(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            IBrowser browser, IDynamicConfig dynamicConfig)
            : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _browser = browser;
            _dynamicConfig = dynamicConfig;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        public void SetSupportToken(string token)
        {
            _supportToken = token;
        }

        protected async Task HandleAssetsLoading()
        {
            // Awaits the asset request tied to StopToken; the result is false when loading failed.
            var assetLoadSuccessfully = await _assetsHandler.RequestAndWait(AgeConsentAssetsTag.AgeConsentPopup, StopToken);

            //if it is stopped now - than do nothing, otherwise we will get a race between callback, which will set ResultTask to Wait
            //and external cancellation
            if (!IsControllerAlive)
            {
                Cancel();
                return;
            }

            // On success the method returns without touching the controller's result, leaving the
            // next step to its caller.
            if (!assetLoadSuccessfully)
            {
                Log.Error("Can't continue without Age Consent assets");

                // Server communication issue. We won't show a popup telling that user is younger
                using (var errorPopup = await UIFactory.CreateAndInitializeAsync<ServiceErrorPopup>())
                {
                    // Waits until the error popup is dismissed or StopToken fires, then cancels
                    // the controller; the using block disposes the popup afterwards.
                    await ViewContext.Show(errorPopup, StopToken);
                    Cancel();
                };
            }
        }

        protected void OnBtnSupportClicked()
        {
            // With a token such as "abc", the URL is the support form address plus
            // "?support_token=abc"; without one it is the general support address, or an empty
            // string if that key is missing from the config.
            var url = !string.IsNullOrEmpty(_supportToken)
                         ? _dynamicConfig.Get<string>("stage_data:customer_support_form") +
                           "?support_token=" + _supportToken
                         : _dynamicConfig.Get<string>("stage_data:customer_support") ?? "";

            _browser.BrowseUri(url);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
