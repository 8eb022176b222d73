/*
 * Registers the minigame service types with Autofac, and only the asset storage is shared.
 */
using Autofac;
using BRITEVEX.WhammyMinigame.Game.Service.Builder;
using BRITEVEX.WhammyMinigame.Game.Service.Interactor;
using BRITEVEX.WhammyMinigame.Game.Service.Storage;

namespace BRITEVEX.WhammyMinigame.Game.Service.Bootstrapper
{
    public static class WhammyMinigameServiceConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<WhammyMinigameDataBuilder>().As<IWhammyMinigameDataBuilder>();
            builder.RegisterType<WhammyMinigameService>().As<IWhammyMinigameService>();
            // SingleInstance keeps one storage for the whole container, so URLs set through
            // SetRewardAssetUrl are seen by every provider; the other types get a new instance on
            // each resolve.
            builder.RegisterType<WhammyMinigameBenefitsAssetsStorage>().As<IWhammyMinigameBenefitsAssetsStorage>().SingleInstance();
            builder.RegisterType<WhammyMinigameBenefitsAssetProvider>().As<IWhammyMinigameBenefitsAssetProvider>();
        }
    }
}
