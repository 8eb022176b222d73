/*
 * Registers the feature with Autofac and supplies its startup hook. FtueModuleStarter is
 * registered as a single shared IFeatureModuleStartable. The three controllers are registered as
 * ExternallyOwned, so the container doesn't dispose them and their lifetimes follow the controller
 * tree. The starter names the feature "Ftue", reports no game features, and builds
 * FtueRootController, which in turn creates the other two controllers.
 */
using System;
using System.Collections.Generic;
using Autofac;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Ftue.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;
using Core.Utils;

namespace BRITEVEX.Ftue.Registration
{
    public class FtueModule : BRITEVEX.AutofacExtensions.IModuleBootstrapper
    {
        #region Implementation of IBootstrapper

        /// <summary>Register state in the IoC container.</summary>
        /// <param name="builder">Builder</param>
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<FtueModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<FtueRootController>().ExternallyOwned();
            builder.RegisterType<FtueAppCentreSettingController>().ExternallyOwned();
            builder.RegisterType<FtueSharingCheckBoxStateController>().ExternallyOwned();
        }

        #endregion
    }

    public class FtueModuleStarter : FeatureModuleStarterBase
    {
        #region Constructor

        public FtueModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        #endregion

        #region Overrides of FeatureModuleStarterBase

        public override IEnumerable<GameFeature> Features
        {
            // The empty array means this module reports no GameFeature values.
            get { return Array<GameFeature>.Empty; }
        }

        protected override string FeatureName
        {
            get { return "Ftue"; }
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // Only the root is built here; its OnStart creates the child controllers.
            var ftueRootController = controllerFactory.CreateEx<FtueRootController>().Build();
            return ftueRootController;
        }
        #endregion
    }
}
