/*
 * Feature tutorial controller for a challenge tutorial type passed in at construction. It picks
 * the step activator in InitStepActivator. A view container without a ContainerNode parent gets
 * the empty activator. The two tooltip types get an activator built with the event bus service.
 * Any other type loads a remote asset bundle, then creates a challenges view, shows it as an
 * unscaled popup tied to the stop token, and uses that view as the activator.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Controllers.Infra;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using BRITEVEX.Tutorial.View.Challenges;
using XLog;

namespace BRITEVEX.Tutorial.Controller.Challenges
{
	public class ChallengesTutorialController : FeatureTutorialControllerBase
	{
		private readonly string[] _tooltipTutorialTypes = {
			"ChallengesIntroMachineTooltip",
			"ChallengesIntroMachineTooltipClaim",
		};

		private readonly string _tutorialType;
		private readonly IEventBusService _eventBusService;
		private ChallengesTutorialView _tutorialView;

		public ChallengesTutorialController(string tutorialType, UIFactory uiFactory, IOverlayFactory overlayFactory,
			ITutorialService tutorialService, IRemoteAssetsHandler assetsHandler,
			CommandFactory commandFactory, IEventBusService eventBusService, SlotomaniaAnalytics analytics) : base(
			uiFactory, overlayFactory, tutorialService, assetsHandler, commandFactory, eventBusService, analytics)
		{
			_tutorialType = tutorialType;
			_eventBusService = eventBusService;
		}

		public override string Type
		{
			get { return _tutorialType; }
		}

		protected override Logger Log => LogManager.Default.GetLogger(nameof(ChallengesTutorialController));

		protected override async Task<ITutorialStepActivator> InitStepActivator()
		{
			// The view is built inside ViewContainer, so without a ContainerNode parent nothing is
			// shown and the empty activator is returned.
			if (!(ViewContainer.Parent is Monosyne.Scene.V3.ContainerNode))
			{
				Log.Info("Tutorial " + _tutorialType + " not shown ViewContainer should have a parent");
				return EmptyTutorialStepActivator.Instance;
			}

			// Tooltip types return before the asset load, so no view is created and _tutorialView
			// stays null for them.
			if (_tooltipTutorialTypes.Contains(_tutorialType))
			{
				return new ChallengesTooltipTutorialActivator(_eventBusService);
			}

			var resourcesLoaded = await AssetsHandler.RequestAndWait("daily_challenges_tooltips", StopToken,
				ViewContext, OverlayFactory);

			// Checked after the await because the controller can be stopped while assets load.
			// Either failure returns the empty activator without creating the view.
			if (!IsControllerAlive || !resourcesLoaded)
			{
				Log.Info(string.Format("Tutorial {0} not shown controller alive {1}, resources loaded {2}", _tutorialType, IsControllerAlive, resourcesLoaded));
				return EmptyTutorialStepActivator.Instance;
			}

			_tutorialView = new ChallengesTutorialView(ViewContainer, UIFactory, _tutorialType);
			// The popup task is not awaited, so the view is returned as the activator while it is
			// still being shown.
			this.ShowPopup(_tutorialView, behavior: SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.NoScaleShowingBehavior(), linkedToken: StopToken);
			return _tutorialView;
		}

		protected override void ProcessStepAction(TutorialStepModel stepData)
		{
		}

		/// <summary>
		/// _tutorialView is null for tooltip types and early exits, so it is cancelled only when a
		/// view was created, and always before the base stop runs.
		/// </summary>
		protected override void OnStop()
		{
			if (_tutorialView != null)
			{
				_tutorialView.Cancel();
			}
			base.OnStop();
		}
	}
}
