/*
 * Registers the challenge-succeed feature's presenters, interactors, loading pieces and milestone
 * icon services with Autofac. Types registered without a lifetime get a new instance on each
 * resolution.
 */
using Autofac;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Interactor;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Loading.Interactor;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Loading.Presenter;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Presenter;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.LevelRushRally.Arena.Loading.Loader;

namespace BRITEVEX.LevelRushRally.ChallengeSucceed.Bootstrap
{
    public static class LevelRushRallyChallengeSucceedConfiguration
    {
        public static void ConfigureChallengeSucceed(ContainerBuilder builder)
        {
            // Presenters are registered as themselves, because the parent presenter creates them
            // by concrete type through AddChild.
            builder.RegisterType<LevelRushRallyChallengeSucceedPresenter>();
            
            builder.RegisterType<LevelRushRallyChallengeSucceedInteractor>().As<ILevelRushRallyChallengeSucceedInteractor>();
            
            builder.RegisterType<LevelRushRallyChallengeSucceedPopupPresenter>();
            
            builder.RegisterType<LevelRushRallyChallengeSucceedLoadingPresenter>();
            builder.RegisterType<LevelRushRallyChallengeSucceedLoadingInteractor>().As<ILevelRushRallyChallengeSucceedLoadingInteractor>();
            
            // One shared instance backs both the read and mutable interfaces, so whatever is
            // written through one is visible through the other.
            builder.RegisterType<LevelRushRallyMilestoneIconsStorage>().As<ILevelRushRallyMilestoneIconsStorage>().As<ILevelRushRallyMilestoneIconsStorageMutable>().SingleInstance();
            builder.RegisterType<LevelRushRallyMilestoneIconsProvider>().As<ILevelRushRallyMilestoneIconsProvider>();
            builder.RegisterType<LevelRushRallyAssetsStorageLoader>().As<ILevelRushRallyAssetsStorageLoader>();
        }
    }
}
