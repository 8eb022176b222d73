/*
 * Keeps at most one Whammy monitoring presentation alive for the current view context. On
 * initialize it adds a recovery controller as a child. On start it builds a presentation for the
 * current context and subscribes to context changes; on stop it disposes the presentation and
 * unsubscribes. Each context change disposes the old presentation first, then builds a new one
 * only if the new context exists and is alive.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using Core;
using Monosyne.Utils;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Viper;
using XLog;
using Monosyne;
using BRITEVEX.WhammyMinigame.Api.Context;
using BRITEVEX.WhammyMinigame.Monitoring.Recovery.Presenter;
using BRITEVEX.WhammyMinigame.Root.Bootstrapper;

namespace BRITEVEX.WhammyMinigame.Root
{
	public class WhammyMinigameMonitoringRootController : UIControllerWithResultBase<Unit>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WhammyMinigameMonitoringRootController));

        private readonly IWhammyMinigameMonitoringBuilder _whammyMinigameBuilder;
		private readonly IObservableViewContext _observableViewContext;
		private readonly IControllerFactory _controllerFactory;
		/// <summary>
		/// Null whenever no presentation exists; set only by CreatePresentation and cleared by
		/// ResetPresentation.
		/// </summary>
		private PresentationRoot _whammyMinigamePresentationRoot;

		public WhammyMinigameMonitoringRootController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IWhammyMinigameMonitoringBuilder whammyMinigameBuilder,
			IControllerFactory controllerFactory, IObservableViewContext observableViewContext) : base(uiFactory,
			overlayFactory)
		{
			_whammyMinigameBuilder = whammyMinigameBuilder;
			_observableViewContext = observableViewContext;
			_controllerFactory = controllerFactory;
		}

		protected override void OnInitialize()
		{
			WhammyMinigameRecoveryController recoveryController = _controllerFactory
				.CreateEx<WhammyMinigameRecoveryController>().Build();
			AddController(recoveryController);
		}

		protected override void OnStart()
		{
			// Builds for the context already present at start, since the change event covers only
			// later changes.
			OnViewContextChanged();
			_observableViewContext.ViewContextChanged += OnViewContextChanged;
		}

		protected override void OnStop()
		{
			ResetPresentation();
			_observableViewContext.ViewContextChanged -= OnViewContextChanged;
		}

		protected override void OnDispose() { }

		private void OnViewContextChanged()
		{
			// Disposing before the check means a null or dead new context leaves no presentation
			// at all, rather than one still bound to the old context.
			ResetPresentation();

			IViewContext viewContext = _observableViewContext.ViewContext;
			if (viewContext == null || !viewContext.IsAlive)
			{
				Log.Error("ViewContext is null or dead!");
				return;
			}

			CreatePresentation(viewContext);
		}

		private void ResetPresentation()
		{
			_whammyMinigamePresentationRoot?.Dispose();
			_whammyMinigamePresentationRoot = null;
		}

		private void CreatePresentation(IViewContext viewContext)
		{
			var whammyMinigameMonitoringContext = new WhammyMinigameMonitoringContext(viewContext);

			_whammyMinigamePresentationRoot = _whammyMinigameBuilder.Build(whammyMinigameMonitoringContext);
		}
	}
}
