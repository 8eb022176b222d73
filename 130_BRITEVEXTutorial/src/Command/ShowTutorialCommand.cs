/*
 * Attaches a feature tutorial controller to a host controller after a chain of guards. The
 * Tutorial feature must be enabled, the type must be available, the factory must return a
 * controller, and the host must be alive. A failed guard returns silently with nothing attached.
 * On success the tutorial gets the host's view context, and a view container if one is given, and
 * is added as a child of the host.
 */
using Core.Controllers.Infra;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.Controller;

namespace BRITEVEX.Tutorial.Command
{
	internal class ShowTutorialCommand : IShowTutorialCommand
	{
		private readonly IFeatureProvider _featureProvider;
		private readonly IFeatureTutorialControllerFactory _tutorialFactory;
		private readonly IIsTutorialAvailableCommand _isTutorialAvailableCommand;

		public ShowTutorialCommand(IFeatureProvider featureProvider, IFeatureTutorialControllerFactory tutorialFactory,
			IIsTutorialAvailableCommand isTutorialAvailableCommand)
		{
			_featureProvider = featureProvider;
			_tutorialFactory = tutorialFactory;
			_isTutorialAvailableCommand = isTutorialAvailableCommand;
		}

		public void Execute(string tutorialType, IControllerBase controller, ContainerNode viewContainer = null)
		{
			if (!_featureProvider.IsSegmentIdEnabled(GameFeature.Tutorial))
				return;

			if (!_isTutorialAvailableCommand.Execute(tutorialType))
				return;

			var tutorialController = _tutorialFactory.GetTutorialController(tutorialType);
			if (tutorialController == null)
				return;

			if (!IsControllerAlive(controller))
				return;

			// The container is set only when one is passed; otherwise SetViewContainer is not
			// called.
			if (viewContainer != null)
				tutorialController.SetViewContainer(viewContainer);

			tutorialController.SetViewContext(controller.ViewContext);
			controller.AddController(tutorialController);
		}

		/// <summary>
		/// The result is true exactly when the host is non-null and its state is neither Stopping
		/// nor Stopped. For example, an Initialized host counts as alive, and a null host does not.
		/// </summary>
		private static bool IsControllerAlive(IControllerBase controller)
		{
			var isStopping = controller == null ||
			                 controller.State == ControllerState.Stopping ||
			                 controller.State == ControllerState.Stopped;
			var isInitialized = controller != null && controller.State == ControllerState.Initialized;
			return !isStopping || (isInitialized && !controller.StopToken.IsCancellationRequested);
		}
	}
}
