// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins.CashSlotFreeSpinsSoundWithStatesComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins
{
    public partial class CashSlotFreeSpinsSoundWithStatesComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        protected virtual void CreateBgSound() { }
        public virtual void EndBgSound() { }
        public virtual void RestoreBackgroundSound() { }
        protected virtual bool ShouldRestoreBackgroundSound() => default;
        public virtual dynamic _bgSound { get; set; }
        public virtual dynamic _bgSoundObject { get; set; }
    }
}
