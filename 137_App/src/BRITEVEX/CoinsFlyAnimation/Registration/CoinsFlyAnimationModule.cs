using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Command;
using BRITEVEX.CoinsFlyAnimation.Controller;
using BRITEVEX.CoinsFlyAnimation.View;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.CoinsFlyAnimation.Registration
{
    /// <summary>
    /// The coin fly animation (125/CoinsFlyAnimation): its starter, which runs the animation controller in each
    /// signed-in session, the controller and its two animations, and the command that plays one and waits for its end
    /// (a new one for each animation, as one serves one Execute).
    /// </summary>
    public class CoinsFlyAnimationModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CoinsFlyAnimationModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<CoinsFlyFixedAnimationController>().ExternallyOwned();
            builder.RegisterType<CoinsFixedAnimation>().ExternallyOwned();
            builder.RegisterType<SlotoBucksFlyAnimation>().ExternallyOwned();
            builder.RegisterType<ShowCoinsFlyFixedAnimationCommand>().As<IShowCoinsFlyFixedAnimationCommand>().InstancePerDependency();
        }
    }
}
