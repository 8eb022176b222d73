using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.LevelRushRally.API.DynamicAssets;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.View.Arena;
using BRITEVEX.LevelRushRally.View.ChallengeSucceed;
using BRITEVEX.LevelRushRally.View.Common;
using BRITEVEX.LevelRushRally.View.DynamicAssets;
using BRITEVEX.LevelRushRally.View.MilestoneSucceed;

namespace BRITEVEX.LevelRushRally.View
{
    /// <summary>
    /// 060's view services, as 125's LevelRushRallyViewConfiguration registers them for its presenters: the screens'
    /// providers, the milestone track's binding and card factories, and the reader of the rally's downloaded icons.
    /// (125 registers them itself once it is in the build.)
    /// </summary>
    public class LevelRushRallyViewModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LevelRushRallyMilestonesBindingFactory>().As<ILevelRushRallyMilestonesBindingFactory>();
            builder.RegisterType<LevelRushRallyMilestoneViewFactory>().As<ILevelRushRallyMilestoneViewFactory>();
            builder.RegisterType<AssetInfoSpriteFrameSheetFactory>().As<IAssetInfoFactory>();

            builder.RegisterType<LevelRushRallyCommonViewProvider>().As<ILevelRushRallyCommonViewProvider>();
            builder.RegisterType<LevelRushRallyArenaIntroViewProvider>().As<ILevelRushRallyArenaIntroViewProvider>();
            builder.RegisterType<LevelRushRallyArenaChallengeViewProvider>().As<ILevelRushRallyArenaChallengeViewProvider>();
            builder.RegisterType<LevelRushRallyChallengeFailedViewProvider>().As<ILevelRushRallyChallengeFailedViewProvider>();
            builder.RegisterType<LevelRushRallyChallengeSucceedViewProvider>().As<ILevelRushRallyChallengeSucceedViewProvider>();
            builder.RegisterType<LevelRushMilestoneSucceedAreYouSureViewProvider>().As<ILevelRushMilestoneSucceedAreYouSureViewProvider>();
            builder.RegisterType<LevelRushMilestoneSucceedCelebrationViewProvider>().As<ILevelRushMilestoneSucceedCelebrationViewProvider>();
            builder.RegisterType<LevelRushMilestoneSucceedDecisionViewProvider>().As<ILevelRushMilestoneSucceedDecisionViewProvider>();
        }
    }
}
