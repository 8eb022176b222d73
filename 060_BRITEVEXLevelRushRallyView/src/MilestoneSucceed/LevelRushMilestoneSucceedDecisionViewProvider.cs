/*
 * Supplies the decision popup view through its contract interface, with the dependency-injection
 * context passed to the generic base provider unchanged.
 */
using Autofac;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.MilestoneSucceed
{
    public class LevelRushMilestoneSucceedDecisionViewProvider : ViewProvider<ILevelRushMilestoneSucceedDecisionView, LevelRushMilestoneSucceedDecisionView>, ILevelRushMilestoneSucceedDecisionViewProvider
    {
        public LevelRushMilestoneSucceedDecisionViewProvider(Autofac.IComponentContext context) : base(context)
        {
        }
    }
}
