// Stand-in for the rewards program's view customiser contract (BRITEVEX.Trs.API.Contracts.UI.IRewardsCustomizer): shows
// a loyalty status on a node (its state for that status).
using BRITEVEX.Trs.API.Model.Loyalty;
using Monosyne.Scene.V3;

namespace BRITEVEX.Trs.API.Contracts.UI
{
    public interface IRewardsCustomizer
    {
        void Customize(AbstractNode node, LoyaltyStatus status);

        /// <summary>Puts the node in its state of that name (e.g. "ShowTrs": the rewards program's block).</summary>
        void Customize(AbstractNode node, string stateName);
    }
}
