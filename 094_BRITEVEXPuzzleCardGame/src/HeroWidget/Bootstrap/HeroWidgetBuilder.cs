/*
 * Builds a presentation root for one hero widget. Each Build makes a new PresentationBuilder on
 * the parent scope and the thread environment's task scheduler, and its configuration registers
 * the call's view context and widget registrator, a few UI helpers, the hero widget, Viper and
 * error-handling configurations, and finally the skin picked by widget type. The builder then
 * resolves HeroWidgetRootPresenter as the root of the result.
 */
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.SkinProvider;
using BRITEVEX.PuzzleCardGame.HeroWidget.Presenter;
using BRITEVEX.Viper.Extensions.Bootstrap;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using BRITEVEX.Viper;
using BRITEVEX.Widgets.API;
using System.Threading.Tasks;
using SF.Common.Time;
using SF.Common.View;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Bootstrap
{
    public class HeroWidgetBuilder : IHeroWidgetBuilder
    {
        public HeroWidgetBuilder(
            ILifetimeScope parentScope,
            IThreadEnvironment threadEnvironment,
            IHeroWidgetSkinBuilderProvider heroWidgetSkinBuilderProvider)
        {
            _parentScope = parentScope;
            // Only the scheduler is kept, read once here, so every later Build uses this same one.
            _scheduler = threadEnvironment.TaskScheduler;
            _heroWidgetSkinBuilderProvider = heroWidgetSkinBuilderProvider;
        }

        public PresentationRoot Build(
            IWidgetRegistrator widgetRegistrator,
            IViewContext viewContext,
            WidgetType widgetType)
        {
            // A fresh builder per call, so widgets built for separate requests get their own
            // registrations.
            var presentationRootGenerator = new PresentationBuilder(_parentScope, _scheduler);
            return presentationRootGenerator
                .SetConfiguration(b => Configuration(b, widgetRegistrator, viewContext, widgetType))
                .Build<HeroWidgetRootPresenter>();
        }

        private void Configuration(
            ContainerBuilder builder,
            IWidgetRegistrator widgetRegistrator,
            IViewContext viewContext,
            WidgetType widgetType)
        {
            // ExternallyOwned stops the container from disposing the view context and registrator
            // with the presentation root; they belong to the request that supplied them.
            builder.RegisterInstance(viewContext)
                .As<IViewContext>()
                .ExternallyOwned();
            
            builder
                .RegisterType<Overlay>()
                .As<IOverlay>();

            builder
                .RegisterType<DelayWrapper>()
                .As<IDelayWrapper>();
            
            builder
                .RegisterInstance(widgetRegistrator)
                .As<IWidgetRegistrator>()
                .ExternallyOwned();
            
            HeroWidgetConfiguration.ConfigureBuilder(builder);
            ViperConfiguration.ConfigureBuilder(builder);
            ErrorHandlingConfiguration.ConfigureBuilder(builder);

            // The skin is looked up by the enum name of the widget type, so WidgetType.ShinyTV
            // asks for "ShinyTV"; being registered last, its registrations win over earlier ones
            // for the same service under Autofac's last-registration rule.
            _heroWidgetSkinBuilderProvider.GetSkinBuilder(widgetType.ToString())
                .Register(builder, typeof(HeroWidgetRootPresenter));
        }


        private readonly ILifetimeScope _parentScope;
        private readonly TaskScheduler _scheduler;
        private readonly IHeroWidgetSkinBuilderProvider _heroWidgetSkinBuilderProvider;
    }
}
