// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.CashSlotAutoSpinsBackgroundSoundWithStatesComponent is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class CashSlotAutoSpinsBackgroundSoundWithStatesComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public CashSlotAutoSpinsBackgroundSoundWithStatesComponent() { }
        public CashSlotAutoSpinsBackgroundSoundWithStatesComponent(global::EventBus.IEventBusSubscriber subscriber) { }
        public virtual void EndBgSound() { }
        protected virtual string GetBgSoundObjectId() => default;
        protected virtual void SlotStateOnStopAutospins() { }
        protected virtual void SoundReleaseOnAutoSpins() { }
    }
}
