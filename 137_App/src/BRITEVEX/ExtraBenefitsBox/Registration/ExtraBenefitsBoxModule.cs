using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ExtraBenefitsBox.Controller;
using BRITEVEX.ExtraBenefitsBox.View;
using BRITEVEX.ExtraBenefitsBox.View.Customizer;
using BRITEVEX.ExtraBenefitsBox.View.Utils;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.ExtraBenefitsBox.Registration
{
    /// <summary>
    /// The extra benefits box (125/ExtraBenefitsBox), named by ModulesRegistratorCommand: its starter and root controller,
    /// the box's controller for a payment page with its own customizer, and the fade behind a maximized box.
    /// </summary>
    public class ExtraBenefitsBoxModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ExtraBenefitsBoxModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<ExtraBenefitsBoxRootController>().ExternallyOwned();
            builder.RegisterType<ExtraBenefitsBoxController>().ExternallyOwned();
            builder.RegisterType<ExtraBenefitsBoxCustomizer>();
            builder.RegisterType<ExtraBenefitsBoxView>().ExternallyOwned();
            builder.RegisterType<FadeFramingProcessorViewFactory>().SingleInstance();
            builder.RegisterType<FadeFramingWithTouchProcessor>();
        }
    }
}
