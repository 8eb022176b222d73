/*
 * Feature tutorial controller of type "ClansLobby" whose step action plays a feature info video.
 * The asset id is read from dynamic config once, at construction. When a step fires, the video URL
 * is fetched as a text asset under that id behind an overlay. A FeatureInfoVideoController is then
 * created and added with that URL, and only after that is the step reported complete.
 */
using System.Threading.Tasks;
using DynamicConfig;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Shared.FeatureInfoVideo.Controller;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using BRITEVEX.Tutorial.View.Clans;
using XLog;

namespace BRITEVEX.Tutorial.Controller.Clans
{
	public class ClansLobbyTutorialController : FeatureTutorialControllerBase
	{
		private const string TutorialVideo = "tutorialVideoMobile";

		private readonly IControllerFactory _controllerFactory;
		private readonly IDynamicAssetsService _dynamicAssetsService;
		private readonly string _clansAssetsId;

		public ClansLobbyTutorialController(UIFactory uiFactory, IOverlayFactory overlayFactory,
			ITutorialService tutorialService, IRemoteAssetsHandler assetsHandler,
			CommandFactory commandFactory, IEventBusPublisher eventBusPublisher, SlotomaniaAnalytics analytics,
			IControllerFactory controllerFactory, IDynamicConfig dynamicConfig,
			IDynamicAssetsService dynamicAssetsService)
			: base(uiFactory, overlayFactory, tutorialService, assetsHandler, commandFactory, eventBusPublisher, analytics)
		{
			_controllerFactory = controllerFactory;
			_dynamicAssetsService = dynamicAssetsService;
			_clansAssetsId = dynamicConfig.Get<string>("clans:logo_assets_id");
		}

		public override string Type
		{
			get { return "ClansLobby"; }
		}

		protected override Logger Log => LogManager.Default.GetLogger(nameof(ClansLobbyTutorialController));

		/// <summary>
		/// The activator needs no loading, so it is returned as an already completed task.
		/// </summary>
		protected override Task<ITutorialStepActivator> InitStepActivator()
		{
			return Task.FromResult((ITutorialStepActivator)new ClansLobbyStepActivator());
		}

		/// <summary>
		/// The override returns void, so the async body gives the caller no task to wait on. The
		/// alive check after the URL fetch keeps a stopped controller from opening the video or
		/// completing the step.
		/// </summary>
		protected override async void ProcessStepAction(Api.Model.TutorialStepModel stepData)
		{
			var videoUrl = await GetVideoUrl();

			if (!IsControllerAlive)
				return;

			await this.CreateAndAddController<FeatureInfoVideoController, Monosyne.Unit>(_controllerFactory, OverlayFactory,
				c => { c.VideoUrl = videoUrl; });

			await StepCompleted(stepData);
		}

		private async Task<string> GetVideoUrl()
		{
			// The overlay stays up only while the asset is fetched and is disposed when this
			// method returns, before the caller's alive check.
			using (OverlayFactory.Show(ViewContext))
			{
				var res = await _dynamicAssetsService.GetTextAssetWithCache(_clansAssetsId, TutorialVideo);
				return res;
			}
		}
	}
}
