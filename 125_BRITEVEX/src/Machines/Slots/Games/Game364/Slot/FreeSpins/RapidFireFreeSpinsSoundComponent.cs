/*
 * Brackets the free-spins background music with dispatcher events: the general background sound is
 * paused before the base starts the free-spins track, and it is resumed after the base ends that
 * track.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Components.FreeSpinsSound.Events;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.FreeSpins
{
    public class RapidFireFreeSpinsSoundComponent : FreeSpinsSoundWithStatesComponent
    {
        protected override void EndBgSound()
        {
            base.EndBgSound();
            GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId("ResumeBackgroundSound"));
        }

        protected override void StartBgSound()
        {
            GameEnvironment.SlotEventDispatcher.Dispatch(new SimpleEventWithId("PauseBackgroundSound"));
            base.StartBgSound();
        }
    }
}
