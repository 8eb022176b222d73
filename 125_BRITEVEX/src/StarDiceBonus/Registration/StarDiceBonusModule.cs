/*
 * Wires the dice bonus feature into the Autofac container and starts it through the module
 * orchestrator. Register adds the root controller, the bonus controller and the scene as
 * externally owned types, so the container does not dispose them. It also registers the starter
 * once as the feature's startable entry point. The starter names the feature and, when asked,
 * builds the root controller through the controller factory with the given view context.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.StarDiceBonus.Access;
using BRITEVEX.StarDiceBonus.Controller;
using BRITEVEX.StarDiceBonus.Model;
using BRITEVEX.StarDiceBonus.View;
using SF.Common.Ext.Controllers;
using SF.Common.UI;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Attributes;
using SF.Common.Controllers.Infra.Errors;
using BRITEVEX.StarDiceBonus.Api.Controller;
using BRITEVEX.StarDiceBonus.Api.Model;
using XLog;
using SF.Common;

namespace BRITEVEX.StarDiceBonus.Registration
{
    public class StarDiceBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StarDiceBonusRootController>()
                .ExternallyOwned()
                .PropertiesAutowired((property, instance) => property.PropertyType != typeof(SF.Common.View.ViewContext));

            builder.RegisterType<StarDiceBonusController>()
                .ExternallyOwned();
            
            builder.RegisterType<StarDiceBonusScene>()
                .ExternallyOwned();

            builder.RegisterType<StarDiceBonusModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();
        }
    }

    public class StarDiceBonusModuleStarter : FeatureModuleStarterBase
    {
        public StarDiceBonusModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment) { }
        
        protected override string FeatureName => "StarDiceBonus";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The context comes from the orchestrator call, not from the container.
            return controllerFactory
                .CreateEx<StarDiceBonusRootController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
