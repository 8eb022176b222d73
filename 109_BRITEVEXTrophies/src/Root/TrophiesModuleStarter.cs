/*
 * Starts the Trophies feature module and keeps its presentation matched to the current view
 * context. The starter names the feature and builds TrophiesRootController through the controller
 * factory. On start, the controller builds a presentation root for the live view context. It
 * rebuilds that root each time the context changes, disposing the old root first.
 * TrophiesRootPresenter, once initialized, adds the widget-registration presenter and the
 * trophies-received listener as children.
 */
namespace BRITEVEX.Trophies.Root
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Orchestrator.Registration;
    using Viper;
    using Segmentation.API;
    using Monosyne.Threading;
    using SF.Common.Controllers.Infra;
    using SF.Common.UI;
    using Widget.Presenter;
    using Notifications.Presenter;


    public class TrophiesModuleStarter : FeatureModuleStarterBase
    {
        public TrophiesModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {

        }

        /// <summary>
        /// Returns a new empty list, so the module declares no GameFeature values and is identified
        /// only by FeaturesString.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<BRITEVEX.Segmentation.API.GameFeature> Features
        {
            get
            {
                return new System.Collections.Generic.List<GameFeature>();
            }
        }

        public override System.Collections.Generic.IEnumerable<BRITEVEX.Segmentation.API.GameFeatureString> FeaturesString
        {
            get
            {
                return new[] {GameFeatureString.Trophies };
            }
        }

        protected override string FeatureName { get { return "Trophies"; } }

        /// <summary>
        /// The factory creates TrophiesRootController with its dependencies and binds it to the
        /// given view context before building it.
        /// </summary>
        protected override SF.Common.Controllers.Infra.ControllerBase BuildRootController(AutofacExtensions.Factories.IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<TrophiesRootController>().WithContext(viewContext).Build();
        }
    }

    /// <summary>
    /// The result type is Monosyne.Unit, so the controller finishes without carrying a value.
    /// </summary>
    public class TrophiesRootController : UIControllerWithResultBase<Monosyne.Unit>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("TrophiesRootController");

        private readonly Bootstrapper.ITrophiesBuilder _trophiesBuilder;
        private readonly SF.Common.View.Communication.IObservableViewContext _observableViewContext;
        /// <summary>
        /// Holds the current presentation root. It is null when nothing is built or when the last
        /// context was null or dead.
        /// </summary>
        private PresentationRoot _trophiesPresentationRoot;
        
        public TrophiesRootController(SF.Common.View.IUIFactory uiFactory,
                                   SF.Common.View.IOverlayFactory overlayFactory,
                                   Bootstrapper.ITrophiesBuilder trophiesBuilder,
                                   SF.Common.View.Communication.IObservableViewContext observableViewContext) :
            base(uiFactory, overlayFactory)
        {
            _trophiesBuilder = trophiesBuilder;
            _observableViewContext = observableViewContext;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Builds for the current context before subscribing, so the presentation exists at
            // once instead of waiting for the first change event.
            OnViewContextChanged();
            _observableViewContext.ViewContextChanged += OnViewContextChanged;
        }

        protected override void OnStop()
        {
            // Tears down the presentation and detaches the handler, so a later context change
            // cannot rebuild anything after stop.
            ResetPresentation();
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
        }

        protected override void OnDispose()
        {
        }
        
        private void OnViewContextChanged()
        {
            // The old root is always disposed first. A null or dead context then leaves no
            // presentation at all, rather than one tied to a stale context.
            ResetPresentation();
            var viewContext = _observableViewContext.ViewContext;
            
            if (viewContext == null || !viewContext.IsAlive)
            {
                Log.Error("ViewContext is null or dead!");
                return;
            }

            CreatePresentation(viewContext);
        }

        private void ResetPresentation()
        {
            _trophiesPresentationRoot?.Dispose();
            _trophiesPresentationRoot = null;
        }

        private void CreatePresentation(IViewContext viewContext)
        {
            // The context pairs the view context with this controller, and the builder returns the
            // root that owns the whole presentation tree.
            var context = new Api.Context.TrophiesContext(viewContext, this);
            _trophiesPresentationRoot = _trophiesBuilder.Build(context);
        }
    }


    public class TrophiesRootPresenter : PresenterBase
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("TrophiesRootPresenter");

        private readonly IViewContext _viewContext;

        public TrophiesRootPresenter(IViewContext viewContext)
        {
            _viewContext = viewContext;
        }

        /// <summary>
        /// Adds the widget-registration presenter first and the received listener second, then
        /// returns a task that is already complete.
        /// </summary>
        protected override Task OnInitialize()
        {
            AddChild<TrophiesWidgetRegistrationPresenter>();
            AddChild<TrophiesReceivedListenerPresenter>();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
    }
}
