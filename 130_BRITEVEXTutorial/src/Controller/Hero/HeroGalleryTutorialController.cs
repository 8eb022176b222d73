/*
 * Feature tutorial controller of type "HeroesGallery". InitStepActivator takes the step activator
 * from an injected factory delegate, calls it with no arguments on each run, and wraps the result
 * in a completed task. Its step action does nothing. All instances log through one static logger.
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
	internal class HeroGalleryTutorialController : FeatureTutorialControllerBase
	{
		private static readonly Logger Logger = LogManager.Default.GetLogger("HeroGalleryTutorialController");

		private readonly HeroGalleryStepActivator.Factory _factory;

		public HeroGalleryTutorialController(UIFactory uiFactory, IOverlayFactory overlayFactory,
			ITutorialService tutorialService, IRemoteAssetsHandler assetsHandler,
			CommandFactory commandFactory, IEventBusPublisher eventBusPublisher, SlotomaniaAnalytics analytics,
			HeroGalleryStepActivator.Factory factory) : base(uiFactory, overlayFactory, tutorialService,
			assetsHandler, commandFactory, eventBusPublisher, analytics)
		{
			_factory = factory;
		}

		public override string Type {
			get { return "HeroesGallery"; }
		}

		protected override Logger Log {
			get { return Logger; }
		}

		/// <summary>
		/// The cast widens the factory's result to ITutorialStepActivator so Task.FromResult
		/// produces the task type the base class expects.
		/// </summary>
		protected override Task<ITutorialStepActivator> InitStepActivator()
		{
			return Task.FromResult((ITutorialStepActivator)_factory());
		}

		protected override void ProcessStepAction(Api.Model.TutorialStepModel stepData)
		{
		}
	}
}
