/*
 * Registers the milestone-succeed interactor, the cards loader, both presenters and the cards
 * storage with Autofac.
 */
using Autofac;
using BRITEVEX.LevelRushRally.MilestoneSucceed.Interactor;
using BRITEVEX.LevelRushRally.MilestoneSucceed.Presenter;
using BRITEVEX.LevelRushRally.MilestoneSucceed.Storage;

namespace BRITEVEX.LevelRushRally.MilestoneSucceed.Bootstrap
{
    public static class LevelRushMilestoneSucceedConfiguration
    {
        public static void ConfigureMilestoneSucceed(ContainerBuilder builder)
        {
            builder.RegisterType<LevelRushMilestoneSucceedInteractor>()
                .As<ILevelRushMilestoneSucceedInteractor>();
            
            builder.RegisterType<LevelRushMilestoneBallinkoCardsLoader>()
                .AsSelf();

            // Both presenters are registered only as their concrete types, so they must be
            // resolved by class, not by an interface.
            builder.RegisterType<LevelRushMilestoneSucceedPresenter>();
            
            builder.RegisterType<LevelRushMilestoneSucceedPopupPresenter>();                            
            
            // SingleInstance lets the loader, which saves cards, and the interactor, which reads
            // them, share one storage. Under Autofac's default per-dependency lifetime each would
            // get its own storage.
            builder
                .RegisterType<LevelRushMilestoneCardsStorage>()
                .As<ILevelRushMilestoneCardsStorage>()
                .SingleInstance();
        }
    }
}
