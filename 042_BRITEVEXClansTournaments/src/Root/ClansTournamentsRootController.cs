/*
 * Controller that keeps one presentation root in step with the observable view context. On start
 * it builds a presentation for the current context and then subscribes to changes. Each change
 * disposes the old root and builds a new one only if the new context is non-null and alive. On
 * stop it disposes the root and unsubscribes.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.Root
{
    public class ClansTournamentsRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansTournamentsRootController");
        private readonly IClansTournamentsRootBuilder _rootBuilder;
        private readonly IObservableViewContext _observableViewContext;
        private PresentationRoot _presentationRoot;

        public ClansTournamentsRootController(IClansTournamentsRootBuilder rootBuilder,
            IObservableViewContext observableViewContext)
        {
            _rootBuilder = rootBuilder;
            _observableViewContext = observableViewContext;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Called directly once, so a context that already exists gets a presentation before
            // any change event fires.
            OnViewContextChanged();
            _observableViewContext.ViewContextChanged += OnViewContextChanged;
        }

        protected override void OnStop()
        {
            ResetPresentation();
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
        }

        protected override void OnDispose()
        {
        }

        private void OnViewContextChanged()
        {
            // Reset comes first, so a null or dead context leaves no presentation at all rather
            // than keeping the old one.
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
            // Null-conditional, so a reset before any build, or a second reset in a row, does
            // nothing.
            _presentationRoot?.Dispose();
            _presentationRoot = null;
        }

        private void CreatePresentation(IViewContext viewContext)
        {
            _presentationRoot = _rootBuilder.Build(viewContext);
        }
    }
}
