/*
 * Registers the casino bonus base-layer types with Autofac and supplies the starter that builds
 * the feature's root controller. The starter is one shared instance exposed as
 * IFeatureModuleStartable, and it passes the orchestrator and thread environment it receives
 * straight to its base class. The service and the API it calls are created once per lifetime scope
 * tagged "Authenticated", so everything resolved within that scope shares them.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.CasinoBonusBL.API;
using BRITEVEX.CasinoBonusBL.Controller;
using BRITEVEX.CasinoBonusBL.Service;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.CasinoBonusBL.Registration
{
    public class CasinoBonusBLModule : IModuleBootstrapper
    {
        #region --IModuleBootstrapper implementation --------

        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CasinoBonusBLStarter>()
                   .As<IFeatureModuleStartable>()
                   .SingleInstance();

            // These controllers are externally owned, so Autofac never disposes them and whoever
            // creates them must.
            builder.RegisterType<CasinoBonusBLRootController>().ExternallyOwned();
            builder.RegisterType<CasinoBonusBLController>().ExternallyOwned();
            builder.RegisterType<CasinoBonusBLService>().As<ICasinoBonusBLService>()
                                                        .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CasinoBonusBLApi>().As<ICasinoBonusBLApi>()
                                                    .InstancePerMatchingLifetimeScope("Authenticated");
        }

        #endregion
    }

    public class CasinoBonusBLStarter : FeatureModuleStarterBase
    {
        #region -- Ctor -------------------

        public CasinoBonusBLStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
                    : base(modulesOrchestrator, threadEnvironment)
        {
            //empty;
        }

        #endregion


        #region -- Protected -------------------

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The root controller is resolved through the factory and bound to the given view
            // context before it is built.
            return controllerFactory.CreateEx<CasinoBonusBLRootController>().WithContext(viewContext).Build();
        }

        protected override string FeatureName
        {
            get { return "CasinoBonusBL"; }
        }

        public override IEnumerable<GameFeature> Features
        {
            // The module declares exactly one feature.
            get { yield return GameFeature.CasinoBonusBaseLayer; }
        }

        #endregion
    }
}
