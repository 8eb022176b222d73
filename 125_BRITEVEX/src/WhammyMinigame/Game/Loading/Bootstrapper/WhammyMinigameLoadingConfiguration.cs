/*
 * Registers the loading presenter and interactor so a new one is created on each resolve. The
 * benefits assets loader is a single instance shared by the whole container.
 */
using Autofac;
using BRITEVEX.WhammyMinigame.Game.Loading.Interactor;
using BRITEVEX.WhammyMinigame.Game.Loading.Presenter;

namespace BRITEVEX.WhammyMinigame.Game.Loading.Bootstrapper
{
    public static class WhammyMinigameLoadingConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<WhammyMinigameLoadingPresenter>();
            
            builder.RegisterType<WhammyMinigameLoadingInteractor>().As<IWhammyMinigameLoadingInteractor>();
            builder.RegisterType<WhammyMinigameBenefitsAssetsLoader>().As<IWhammyMinigameBenefitsAssetsLoader>().SingleInstance();
        }
    }
}
