// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game474.AnimationComponents.TwoDragonsRapidFireMultiEngineFreeSpinsBackgroundComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game474.AnimationComponents
{
    public partial class TwoDragonsRapidFireMultiEngineFreeSpinsBackgroundComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent
    {
        /// <summary>The icons drawn on top while the free-spins background is shown, per engine group.</summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.GroupsIconComparerInfo[] AffectionOrders { get; set; }
    }
}
