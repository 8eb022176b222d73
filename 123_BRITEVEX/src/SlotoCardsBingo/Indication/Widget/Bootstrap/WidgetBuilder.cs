/*
 * Builds the widget presentation tree in a child Autofac scope of the parent lifetime scope. Build
 * stores the context in a field, then PresentationBuilder calls SetConfiguration, which reads that
 * field to register the view context and every service, view, interactor and presenter the widget
 * needs. Build must always set the context before configuration runs. WidgetPresenter is the root
 * of the resulting tree.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Threading;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.SlotoCardsBingo.API.Context;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Cache;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Helper;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Interactor;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Presenter;
using BRITEVEX.SlotoCardsBingo.Indication.Common.Service;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Interactor;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Presenter;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Bootstrap
{
    public class WidgetBuilder : IWidgetBuilder
    {
        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;

        /// <summary>
        /// Shared between Build and the SetConfiguration callback; each Build overwrites it.
        /// </summary>
        private BingoIndicationContext _widgetContext;

        public WidgetBuilder(ILifetimeScope parentScope, IThreadEnvironment threadEnvironment)
        {
            _parentScope = parentScope;
            _scheduler = threadEnvironment.TaskScheduler;
        }

        public PresentationRoot Build(BingoIndicationContext widgetContext)
        {
            _widgetContext = widgetContext;

            // The scheduler comes from the thread environment, so the presentation runs on that
            // environment's scheduler.
            var root = new PresentationBuilder(_parentScope, _scheduler)
                .SetConfiguration(SetConfiguration)
                .Build<WidgetPresenter>();

            return root;
        }

        private void SetConfiguration(ContainerBuilder builder)
        {
            // The view context belongs to the caller, so ExternallyOwned keeps the child scope
            // from disposing it.
            builder.RegisterInstance(_widgetContext.ViewContext).As<IViewContext>().ExternallyOwned();
            builder.RegisterType<BingoIndicationService>().As<IBingoIndicationService>();
            // BingoWidgetView is registered again at the end via CreateView; under Autofac's
            // default, the later registration is the one resolved.
            builder.RegisterType<BingoWidgetView>();
            builder.RegisterType<BingoWidgetModelView>();
            builder.RegisterType<DateTimeService>().As<IDateTimeService>();
            builder.RegisterType<RandomGenerator>().As<IRandomGenerator>();
            builder.RegisterType<BingoIndicationLoader>().As<IBingoIndicationLoader>();
            builder.RegisterType<WidgetPresenter>();
            builder.RegisterType<BingoIndicationPresenter>();
            builder.RegisterType<BingoWidgetIndicationPresenter>();
            builder.RegisterType<BingoIndicationInteractor>().As<IBingoIndicationInteractor>();
            builder.RegisterType<BingoWidgetIndicationInteractor>().As<IBingoWidgetIndicationInteractor>();
            // Views are created through CreateView rather than plain construction, so resolving
            // the view uses this factory.
            builder.Register(c => c.CreateView<BingoWidgetView>());
        }
    }
}
