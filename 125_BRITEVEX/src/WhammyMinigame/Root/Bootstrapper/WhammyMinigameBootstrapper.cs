/*
 * Registers the Whammy minigame module's dependencies by passing the Autofac container builder to
 * the module configuration.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;


namespace BRITEVEX.WhammyMinigame.Root.Bootstrapper
{
    public class WhammyMinigameBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            WhammyMinigameConfiguration.ConfigureModule(builder);
        }
    }
}
