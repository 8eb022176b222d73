// Stand-in for the rewards program's view customiser (BRITEVEX.Trs.API.Contracts.UI.RewardsCustomizer): a node shows a
// loyalty status by its state of that name (the status posted to its state machine).
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Trs.API.Model.Loyalty;
using Monosyne.Scene.V3;

namespace BRITEVEX.Trs.API.Contracts.UI
{
    public class RewardsCustomizer : IRewardsCustomizer
    {
        public void Customize(AbstractNode node, LoyaltyStatus status)
        {
            (node as ControlNode)?.PostStateMachineEvent(status.ToString());
        }
    }

    public class RewardsCustomizerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RewardsCustomizer>().As<IRewardsCustomizer>();
        }
    }
}
