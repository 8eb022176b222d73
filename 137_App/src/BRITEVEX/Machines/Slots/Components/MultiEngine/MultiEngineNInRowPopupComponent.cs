// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineNInRowPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineNInRowPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>Stored only: whether the popup is shown during free spins (the machines' sets turn it off).</summary>
        public virtual bool ShowDuringFreeSpins { get; set; } = true;
    }
}
