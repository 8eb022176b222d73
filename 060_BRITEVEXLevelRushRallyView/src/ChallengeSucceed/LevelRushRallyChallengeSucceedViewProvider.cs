/*
 * Lets the container resolve ILevelRushRallyChallengeSucceedView as
 * LevelRushRallyChallengeSucceedView through the generic ViewProvider, passing along the Autofac
 * component context.
 */
namespace BRITEVEX.LevelRushRally.View.ChallengeSucceed
{
    using Autofac;
    using JetBrains.Annotations;
    using BRITEVEX.LevelRushRally.API.ViewContracts;
    using BRITEVEX.Viper.Extensions;

    [UsedImplicitly]
    public class LevelRushRallyChallengeSucceedViewProvider : ViewProvider<ILevelRushRallyChallengeSucceedView, LevelRushRallyChallengeSucceedView>, ILevelRushRallyChallengeSucceedViewProvider
    {
        public LevelRushRallyChallengeSucceedViewProvider(IComponentContext context)
            : base(context) { }
    }
}
