/*
 * Supplies the confirmation popup view through its contract interface, with the
 * dependency-injection context passed straight to the generic base provider.
 */
using Autofac;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.MilestoneSucceed
{
    public class LevelRushMilestoneSucceedAreYouSureViewProvider : ViewProvider<ILevelRushMilestoneSucceedAreYouSureView, LevelRushMilestoneSucceedAreYouSureView>, ILevelRushMilestoneSucceedAreYouSureViewProvider
    {
        public LevelRushMilestoneSucceedAreYouSureViewProvider(Autofac.IComponentContext context) : base(context)
        {
        }
    }
}
