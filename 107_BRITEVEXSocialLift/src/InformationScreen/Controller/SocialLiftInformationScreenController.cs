/*
 * Loads and shows the social lift information popup once the controller starts. OnStart awaits the
 * asset bundle and the view, creates the presenter that pages through the popup, and shows the
 * view while holding the view context's lock. The view is disposed in OnDispose, and OnStop has
 * nothing to release.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Src.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Extensions;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SocialLift.InformationScreen.Presenter;
using BRITEVEX.SocialLift.InformationScreen.View;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.SocialLift.InformationScreen.Controller
{
    public class SocialLiftInformationScreenController : UIControllerBase
    {
        private static Logger Log = LogManager.Default.GetLogger("SocialLiftInformationScreenController");

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterInfoFactory;
        private SocialLiftInformationScreenPopup _informationScreenView;

        public SocialLiftInformationScreenController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler, IPresenterFactory presenterInfoFactory) : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _presenterInfoFactory = presenterInfoFactory;
        }

        protected override void OnInitialize()
        { }

        /// <summary>
        /// This is async void, so the alive check after the await stops the work if the controller
        /// was stopped or disposed while loading; a null view means loading failed.
        /// </summary>
        protected override async void OnStart()
        {
            _informationScreenView = await GetView(StopToken, ViewContext);

            if (IsControllerAlive == false || _informationScreenView == null)
            {
                return;
            }

            // The presenter is not stored: its constructor subscribes it to the view's Back and
            // Next events and shows the first page.
            _presenterInfoFactory.Create<SocialLiftInformationScreenPresenter, ISocialLiftInformationScreenPopup>(_informationScreenView);

            // The lock is held until Show completes and is released when the using block disposes
            // it.
            using (await ViewContext.Lock())
            {
                await ViewContext.Show(_informationScreenView, DisposeToken, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior());
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _informationScreenView.DisposeIfNotNull();
        }

        /// <summary>
        /// Returns null, after logging, when the asset bundle does not load.
        /// </summary>
        private async Task<SocialLiftInformationScreenPopup> GetView(CancellationToken token, IViewContext viewContext)
        {
            if (!await _assetsHandler.RequestAndWait("social_lift_information_srceen", token, viewContext, OverlayFactory))
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, $"Social lift InformationScreenPopup assets weren't loaded");
                return null;
            }

            return await UIFactory.CreateAndInitializeAsync<SocialLiftInformationScreenPopup>(token);
        }
    }
}
