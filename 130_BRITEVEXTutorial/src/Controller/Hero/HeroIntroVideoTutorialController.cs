/*
 * Feature tutorial controller of type "HeroesIntroVideo". InitStepActivator creates its step
 * activator with an injected factory delegate and wraps it in a completed task. Its step action
 * does nothing, and all instances share one static logger.
 */
using System;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Api.Command;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using BRITEVEX.Tutorial.View.Hero;
using XLog;
using BRITEVEX.Analytics;
using EventBus;

namespace BRITEVEX.Tutorial.Controller.Hero
{
	internal class HeroIntroVideoTutorialController : FeatureTutorialControllerBase
	{
		private static readonly Logger Logger = LogManager.Default.GetLogger("HeroIntroVideoTutorialController");

		private readonly HeroIntroVideoStepActivator.Factory _factory;

		public HeroIntroVideoTutorialController(UIFactory uiFactory, IOverlayFactory overlayFactory,
			ITutorialService tutorialService, IRemoteAssetsHandler assetsHandler,
			CommandFactory commandFactory, IEventBusPublisher eventBusPublisher, SlotomaniaAnalytics analytics,
			HeroIntroVideoStepActivator.Factory factory) : base(uiFactory, overlayFactory, tutorialService,
			assetsHandler, commandFactory, eventBusPublisher, analytics)
		{
			_factory = factory;
		}

		public override string Type {
			get { return "HeroesIntroVideo"; }
		}

		protected override Logger Log {
			get { return Logger; }
		}

		protected override Task<ITutorialStepActivator> InitStepActivator()
		{
			// ViewContext and StopToken are read when InitStepActivator runs, not at construction,
			// so the activator gets the controller's current view context and stop token.
			return Task.FromResult((ITutorialStepActivator)_factory(ViewContext, StopToken));
		}

		protected override void ProcessStepAction(Api.Model.TutorialStepModel stepData)
		{
		}
	}
}
