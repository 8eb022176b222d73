/*
 * Pairs the ILevelRushRallyChallengeFailedView contract with the concrete
 * LevelRushRallyChallengeFailedView through the ViewProvider base, passing it the Autofac
 * component context.
 */
using Autofac;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.Arena
{
	public class LevelRushRallyChallengeFailedViewProvider : ViewProvider<ILevelRushRallyChallengeFailedView, LevelRushRallyChallengeFailedView>,
       ILevelRushRallyChallengeFailedViewProvider
    {
        public LevelRushRallyChallengeFailedViewProvider(IComponentContext context)
            : base(context)
        {
        }
    }
}
