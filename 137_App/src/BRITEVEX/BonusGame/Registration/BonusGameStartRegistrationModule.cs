using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.BonusGame.Registration
{
    /// <summary>
    /// The answer to the bonus game starts' registration (BonusGameStartRegistrationController) and its starter.
    /// </summary>
    public class BonusGameStartRegistrationModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BonusGameStartRegistrationStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<BonusGameStartRegistrationController>().ExternallyOwned();
        }
    }
}
