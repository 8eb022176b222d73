using ArtEngine.Base.ArtEngine.Configurator;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Platform.AutomationApi;
using ArtEngine.Platform.Builder;
using ArtEngine.Platform.Builder.JoburgBonus;
using ArtEngine.Platform.Controller;
using ArtEngine.Platform.Implementation;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;

namespace ArtEngine.Platform.Registration
{
    public class ArtEngineBaseModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder
                .RegisterType<ArtEngineBaseModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();

            builder.RegisterType<ArtEngineSceneFactory>().As<IArtEngineSceneFactory>();

            Configuration(builder);

            builder.RegisterType<CalaveraMilestoneBuilder>().As<IArtEngineBuilder>().SingleInstance();
            builder.RegisterType<JoburgStartBonusBuilder>().As<IArtEngineBuilder>().SingleInstance();
            builder.RegisterType<JoburgClickBonusBuilder>().As<IArtEngineBuilder>().SingleInstance();


#if DEV_BUILD
            RegisterAutomationApi(builder);
#endif
        }

        public static void Configuration(ContainerBuilder builder)
        {
            builder.RegisterType<ArtEngineBaseController>().ExternallyOwned();
            builder.RegisterType<ArtEngineBonusController>().ExternallyOwned();
            builder.RegisterType<ArtEngineCore>().ExternallyOwned();
            builder.RegisterType<ArtEngineConfigurator>().ExternallyOwned();
        }

        [System.Diagnostics.Conditional("DEV_BUILD")]
        static void RegisterAutomationApi(ContainerBuilder builder)
        {
            builder.RegisterType<AutomationApiOrchestrator>();
            builder.RegisterType<ArtEngineRemoteDebugger>().As<IAutomationApiHandler>();
            builder.RegisterType<AutomationApiArtEngine>().As<IAutomationApiHandler>();
            builder.RegisterType<AutomationApiSoundReporter>().As<IAutomationApiHandler>();
            builder.RegisterType<AutomationApiElementReporter>().As<IAutomationApiHandler>();
            builder.RegisterType<AutomationApiArtEngineCollection>().As<IAutomationApiHandler>();
            builder.RegisterType<AutomationApiArtEngineAnimation>().As<IAutomationApiHandler>();
            builder.RegisterType<AutomationApiArtEngineMessages>().As<IAutomationApiHandler>();
            builder.RegisterType<AutomationApiArtEngineGraph>().As<IAutomationApiHandler>();
            builder.RegisterType<AutomationApiArtEngineGraphDescendant>().As<IAutomationApiHandler>();
            builder.RegisterType<AutomationApiArtEngineStartByTrigger>().As<IAutomationApiHandler>();
        }
    }

    public class ArtEngineBaseModuleStarter : FeatureModuleStarterBase
    {
        public ArtEngineBaseModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        { }

        protected override string FeatureName => "ArtEngineBase";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            var controller = controllerFactory.CreateEx<ArtEngineBaseController>().WithContext(viewContext).Build();

            var controllerBonus = controllerFactory.CreateEx<ArtEngineBonusController>().WithContext(viewContext).Build();
            controller.AddController(controllerBonus);

            return controller;
        }
    }
}
