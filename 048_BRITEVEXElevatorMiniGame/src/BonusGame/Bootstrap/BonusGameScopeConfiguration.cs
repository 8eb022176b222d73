/*
 * Registers each bonus-game builder, the loader and the state extractor with an Autofac
 * ContainerBuilder against its interface. The container then supplies constructor dependencies,
 * such as the reward builder that the combination builder takes.
 */
using Autofac;
using BRITEVEX.ElevatorMiniGame.BonusGame.Builder;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Bootstrap
{
    public static class BonusGameScopeConfiguration
    {
        /// <summary>
        /// Must run before the container is built. No lifetime is set, so Autofac's default
        /// instance-per-dependency applies and each resolve creates a new instance.
        /// </summary>
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<BonusGameStateBuilder>().As<IBonusGameStateBuilder>();
            builder.RegisterType<BonusGameItemBuilder>().As<IBonusGameItemBuilder>();
            builder.RegisterType<BonusGameCombinationBuilder>().As<IBonusGameCombinationBuilder>();
            builder.RegisterType<BonusGameRewardBuilder>().As<IBonusGameRewardBuilder>();

            builder.RegisterType<BonusGameExistingGameBuilder>().As<IBonusGameExistingGameBuilder>();

            builder.RegisterType<BonusGameStepBuilder>().As<IBonusGameStepBuilder>();

            builder.RegisterType<BonusGameLoader>().As<IBonusGameLoader>();
            builder.RegisterType<BonusGameStateExtractor>().As<IBonusGameStateExtractor>();
        }
    }
}
