using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.PaymentPageFacelift.Banner
{
    /// <summary>
    /// Starts the payment page's banners in each signed-in session (no feature flag), as the feature modules start.
    /// 125's PaymentPageFacelift shows the banners on the page once it is in the build; this starter goes then.
    /// </summary>
    public class PaymentPageBannersStarter : FeatureModuleStarterBase
    {
        public PaymentPageBannersStarter(ModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeatureString> FeaturesString => new GameFeatureString[0];

        protected override string FeatureName => "PaymentPageBanners";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext) =>
            controllerFactory.CreateEx<PaymentPageBannersController>().WithContext(viewContext).Build();
    }

    public class PaymentPageBannersModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentPageBannersStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<PaymentPageBannersController>().ExternallyOwned();
            builder.RegisterType<PaymentPageBannerStrip>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
