/*
 * Registers the widgets feature with Autofac. It registers the activation and panel controllers,
 * the panel view, the scroll presenter, the server API, the model builder, the service and the
 * settings, plus a module starter. The API, service and settings each have one instance per
 * "Authenticated" lifetime scope.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using BRITEVEX.Widgets.Api;
using BRITEVEX.Widgets.Controller.Machines;
using BRITEVEX.Widgets.Model;
using BRITEVEX.Widgets.Service;
using BRITEVEX.Widgets.View;
using BRITEVEX.Widgets.View.Machines;

namespace BRITEVEX.Widgets.Registration
{
    public class WidgetsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Externally owned components are not disposed by Autofac; their owners dispose them,
            // as WidgetsPanelController.OnDispose does for the panel view.
            builder.RegisterType<WidgetActivationController>().ExternallyOwned();
            builder.RegisterType<WidgetsPanelController>().ExternallyOwned();
            builder.RegisterType<WidgetsPanelView>().ExternallyOwned();
            // With no lifetime set, each resolving controller gets its own scroll presenter.
            builder.RegisterType<WidgetsScrollPresenter>().AsSelf();
            builder.RegisterType<WidgetsApi>().As<IWidgetsApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<WidgetsInfoModelBuilder>().ExternallyOwned();
            // RegisterBasedOnFeature chooses between WidgetsService and WidgetsServiceStub, keyed
            // on GameFeature.Widgets.
            builder.RegisterBasedOnFeature<IWidgetsService, WidgetsService, WidgetsServiceStub>(GameFeature.Widgets)
                   .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<WidgetModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            // One WidgetsSettings instance per authenticated scope serves both as itself and as
            // IWidgetNotificationStatus.
            builder.RegisterType<WidgetsSettings>()
                   .As<IWidgetNotificationStatus>()
                   .AsSelf()
                   .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
