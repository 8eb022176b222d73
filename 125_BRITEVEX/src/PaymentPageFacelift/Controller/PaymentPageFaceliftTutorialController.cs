/*
 * Drives the payment page's info button and its video tutorial. When the info-button feature
 * segment is enabled, OnStart requests the "paymentPage" remote resources and hooks the popup's
 * info click and entering-animation-finished events; otherwise it hides the info button. When the
 * entering animation finishes, the video introduction plays if it has not been marked as shown and
 * a tutorial URL is configured, and the feature-info tutorial command then runs in every case.
 * OnDispose removes both handlers.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using PaymentPageTemplate.API.Model;
using BRITEVEX.PaymentPageFacelift.FeatureInfo.Command;
using BRITEVEX.PaymentPageFacelift.Provider;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.FeatureInfoVideo.Controller;

namespace BRITEVEX.PaymentPageFacelift.Controller
{
    public class PaymentPageFaceliftTutorialController : UIControllerWithResultBase<PaymentPageFaceliftPopup>
    {
        public class Parameters
        {
            public IPaymentPageFaceliftTutorialProvider PagePopup;
        }
        
        #region Fields
        
        private readonly IPaymentPageFaceliftTutorialProvider _pagePopup;
        private readonly IPaymentPageFaceliftControllerProvider _controllerProvider;
        private readonly IPaymentPageFaceliftDynamicConfigSettings _settings;
        private readonly IGamerSettings _gamerSettings;
        private readonly IFeatureProvider _featureProvider;
        private readonly IOpenFeatureInfoTutorialCommand _openFeatureInfoTutorialCommand;
        private readonly IRemoteAssetsHandler _remoteAssetsHandlder;
        
        #endregion
        
        #region Creation

        public PaymentPageFaceliftTutorialController(Parameters parameters, UIFactory uiFactory, IOverlayFactory overlayFactory, 
            IPaymentPageFaceliftControllerProvider controllerProvider, IPaymentPageFaceliftDynamicConfigSettings settings, 
            IGamerSettings gamerSettings, IFeatureProvider featureProvider, IOpenFeatureInfoTutorialCommand openFeatureInfoTutorialCommand, 
            IRemoteAssetsHandler remoteAssetsHandlder)
            : base(uiFactory, overlayFactory)
        {
            _remoteAssetsHandlder = remoteAssetsHandlder;
            _pagePopup = parameters.PagePopup;
            _controllerProvider = controllerProvider;
            _settings = settings;
            _gamerSettings = gamerSettings;
            _featureProvider = featureProvider;
            _openFeatureInfoTutorialCommand = openFeatureInfoTutorialCommand;
        }

        #endregion
        
        #region Events

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.PaymentPageFaceliftInfoButton))
            {
                _remoteAssetsHandlder.RequestResources("paymentPage");
                // Handlers are removed before being added in OnStart, so starting more than once
                // before disposal keeps a single subscription each.
                _pagePopup.InfoClicked -= ShowRequiredVideo;
                _pagePopup.EnteringAnimationFinished -= TryShowEnteringTutorial;
                _pagePopup.InfoClicked += ShowRequiredVideo;
                _pagePopup.EnteringAnimationFinished += TryShowEnteringTutorial;
            }
            else
            {
                // With the feature off no handlers are attached, so the info button is hidden
                // instead.
                _pagePopup.HideInfoButton();
            }
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Removing a handler that was never added does nothing in C#, so this needs no check for
        /// the disabled-feature case.
        /// </summary>
        protected override void OnDispose()
        {
            _pagePopup.InfoClicked -= ShowRequiredVideo;
            _pagePopup.EnteringAnimationFinished -= TryShowEnteringTutorial;
        }

        #endregion
        
        #region Methods

        private async void TryShowEnteringTutorial()
        {
            // Once the flag is set, later entering animations skip the video and go straight to
            // the feature-info command.
            if (!_gamerSettings.FaceliftLevelUpTutorialShown)
            {
                bool isIntroductionDisplayed = await ShowVideoIntroductionPopup();

                // The flag is set only when the video actually played, so a missing URL leaves it
                // false and the check repeats on the next entry.
                if (isIntroductionDisplayed)
                {
                    _gamerSettings.FaceliftLevelUpTutorialShown.Value = true;
                }
            }

            // Runs with the controller's stop token after the video finishes or is skipped.
            await _openFeatureInfoTutorialCommand.Execute(ViewContext, StopToken);
        }
        
        private async void ShowRequiredVideo()
        {
            // The info button plays the introduction regardless of the shown flag and ignores
            // whether it played.
            await ShowVideoIntroductionPopup();
        }
        
        private async Task<bool> ShowVideoIntroductionPopup()
        {
            // A null or empty TutorialUrl means nothing is shown and false is returned.
            if (!HasTutorialUrl())
            {
                return false;
            }
            
            await ShowTutorial();

            return true;
        }
        
        private Task ShowTutorial()
        {
            // The callback sets the new video controller's URL from the settings, and
            // ShowVideoIntroductionPopup awaits the returned task before reporting true.
            return _controllerProvider.CreateTutorialVideo(this, controller =>
            {
                controller.VideoUrl = _settings.TutorialUrl;
            });
        }
        
        private bool HasTutorialUrl()
        {
            return !string.IsNullOrEmpty(_settings.TutorialUrl);
        }
        #endregion
    }
}
