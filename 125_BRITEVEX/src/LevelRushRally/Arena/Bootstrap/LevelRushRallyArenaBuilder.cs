/*
 * Builds the arena feature's child container: the base feature builder takes the parent lifetime
 * scope and the thread environment. Configuration then fills the container with the arena,
 * milestone-succeed and challenge-succeed registrations, so the presenters of all three can be
 * resolved inside one built arena feature.
 */
using Autofac;
using Monosyne.Threading;
using BRITEVEX.LevelRushRally.Arena.Root.Presenter;
using BRITEVEX.Viper.Extensions.Builder;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Bootstrap;
using BRITEVEX.LevelRushRally.MilestoneSucceed.Bootstrap;

namespace BRITEVEX.LevelRushRally.Arena.Bootstrap
{
    public class LevelRushRallyArenaBuilder : ViperFeatureBuilder<LevelRushRallyArenaRootPresenter, ILevelRushRallyArenaContext>,
        ILevelRushRallyArenaBuilder
    {
        public LevelRushRallyArenaBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment) : base(parentLifetimeScope, threadEnvironment)
        {
        }
        
        protected override void Configuration(ContainerBuilder builder)
        {
            LevelRushRallyArenaConfiguration.ConfigureArena(builder);
            LevelRushMilestoneSucceedConfiguration.ConfigureMilestoneSucceed(builder);
            LevelRushRallyChallengeSucceedConfiguration.ConfigureChallengeSucceed(builder);
        }
    }
}
