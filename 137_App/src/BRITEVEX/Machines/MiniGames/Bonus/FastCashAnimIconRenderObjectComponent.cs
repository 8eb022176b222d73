// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Bonus.FastCashAnimIconRenderObjectComponent is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Bonus
{
    public partial class FastCashAnimIconRenderObjectComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual void SetIconComparerFactory(global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory iconComparerFactory) => IconComparerFactory = iconComparerFactory;
        protected global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory IconComparerFactory;
    }
}
