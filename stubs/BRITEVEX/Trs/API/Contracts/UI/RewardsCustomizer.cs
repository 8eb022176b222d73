// Stand-in for the rewards program's view customiser (BRITEVEX.Trs.API.Contracts.UI.RewardsCustomizer): a node shows a
// loyalty status, or any other state, by its state of that name (posted to its state machine).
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
            Customize(node, status.ToString());
        }

        public void Customize(AbstractNode node, string stateName)
        {
            (node as ControlNode)?.PostStateMachineEvent(stateName);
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
