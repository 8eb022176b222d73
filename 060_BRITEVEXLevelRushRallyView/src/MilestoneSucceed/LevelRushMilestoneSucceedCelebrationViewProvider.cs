/*
 * Supplies the celebration popup view through its contract interface, passing the
 * dependency-injection context to the generic base provider unchanged.
 */
using Autofac;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.MilestoneSucceed
{
    public class LevelRushMilestoneSucceedCelebrationViewProvider : ViewProvider<ILevelRushMilestoneSucceedCelebrationView, LevelRushMilestoneSucceedCelebrationView>, ILevelRushMilestoneSucceedCelebrationViewProvider
    {
        public LevelRushMilestoneSucceedCelebrationViewProvider(Autofac.IComponentContext context) : base(context)
        {
        }
    }
}
