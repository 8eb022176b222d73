/*
 * Lets the container resolve ILevelRushRallyArenaChallengeView as LevelRushRallyArenaChallengeView
 * through the generic ViewProvider, passing along the Autofac component context.
 */
namespace BRITEVEX.LevelRushRally.View.Arena
{
    using Autofac;
    using JetBrains.Annotations;
    using BRITEVEX.LevelRushRally.API.ViewContracts;
    using BRITEVEX.Viper.Extensions;

    [UsedImplicitly]
    public class LevelRushRallyArenaChallengeViewProvider : ViewProvider<ILevelRushRallyArenaChallengeView, LevelRushRallyArenaChallengeView>, ILevelRushRallyArenaChallengeViewProvider
    {
        public LevelRushRallyArenaChallengeViewProvider(IComponentContext context)
            : base(context) { }
    }
}
