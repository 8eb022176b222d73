/*
 * Decides whether the Snake challenge left-side panel is enabled, and builds its content
 * controller. Enabling refreshes the short and full board info, reads the service's enabled flag,
 * and then waits for the "snakes_all" remote assets; the controller must stay alive at every step.
 * The panel content is a SnakeProgressPanelController bound to the request's view context and the
 * canvas it receives.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.View.CanvasFactory;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Factories.Controllers;
using BRITEVEX.LeftSideBar;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading.Tasks;
using ContentSystem;
using ContentSystem.Group;
using EventBus;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Snakes.Controllers
{
	public class SnakePanelActivationController : PanelActivationController
	{
		private readonly IRemoteAssetsHandler _assetsHandler;

		private readonly API.ISnakesService _snakesService;

		private readonly IControllerFactory _controllerFactory;

		public SnakePanelActivationController(
			ICanvasFactoryProvider factoryProvider,
			IRemoteAssetsHandler assetsHandler,
			API.ISnakesService snakesService,
			IEventBusService eventBusService,
			IFeatureProvider featureProvider,
			ModulesOrchestrator orchestrator,
			IControllerFactory controllerFactory) : base(factoryProvider, eventBusService, featureProvider, orchestrator)
		{
			_assetsHandler = assetsHandler;
			_snakesService = snakesService;
			_controllerFactory = controllerFactory;
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		/// <summary>
		/// These three overrides identify this panel to the base class: the SnakeChallenge feature,
		/// no feature string, and the Event panel type.
		/// </summary>
		protected override GameFeature Feature => GameFeature.SnakeChallenge;
		
		protected override GameFeatureString FeatureString => GameFeatureString.None;
		
		protected override LeftPanelType Type => LeftPanelType.Event;

		/// <summary>
		/// Asset loading is requested only when the board is enabled. Any step may end the
		/// controller, so the final result is true only when it is still alive and each check
		/// passed.
		/// </summary>
		protected override async Task<bool> IsEnabled()
		{
			var result = await RefreshBoardInfo();
			
			if(IsControllerAlive && result)
				result = await _assetsHandler.RequestAndWait("snakes_all", StopToken);

			return IsControllerAlive && result;
		}

		/// <summary>
		/// The short info model is reset and fetched again, then the full info is fetched; only
		/// after that is IsBoardEnabled read.
		/// </summary>
		private async Task<bool> RefreshBoardInfo()
		{
			_snakesService.ResetShortInfoModel();
			await _snakesService.GetBoardShortInfoModel();

			if(IsControllerAlive == false)
				return false;
			
			await _snakesService.GetInfo();

			return _snakesService.IsBoardEnabled;
		}
		
		/// <summary>
		/// The new controller uses the activation request's view context and the canvas the base
		/// provides.
		/// </summary>
		protected override LeftPanelFeatureController CreatePanelController(ContainerNode leftPanelCanvas)
		{
			var result = _controllerFactory
				.CreateEx<SnakeProgressPanelController>()
				.WithContext(Request.ViewContext)
				.WithCanvas(leftPanelCanvas)
				.Build();
            
			return result;
		}
	}
}
