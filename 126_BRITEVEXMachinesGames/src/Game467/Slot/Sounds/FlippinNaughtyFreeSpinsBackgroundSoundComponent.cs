/*
 * Free-spins background sound that the free-spins animation component can pause and resume around
 * the bonus game. It does this by dispatching SimpleEventWithId with the two ids below. It also
 * refuses to restore the sound while bonus games are stored.
 */
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game467.Slot.Sounds
{
    public class FlippinNaughtyFreeSpinsBackgroundSoundComponent : OnlyFreeSpinsBackgroundSoundWithStatesComponent
    {
        const string PauseBackgroundSound = "PauseFreeSpinsBackgroundSound";
        const string ResumeBackgroundSound = "ResumeFreeSpinsBackgroundSound";

        private readonly IBonusGameStorage _bonusGameStorage;

        public FlippinNaughtyFreeSpinsBackgroundSoundComponent(IBonusGameStorage bonusGameStorage)
        {
            _bonusGameStorage = bonusGameStorage;
        }

        protected override bool ShouldRestoreBackgroundSound()
        {
            // The && short-circuits: while bonus games exist, the base check is never consulted
            // and the result is false.
            return !_bonusGameStorage.HasBonusGames && base.ShouldRestoreBackgroundSound();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is SimpleEventWithId simpleEventWithId)
            {
                if (simpleEventWithId.Id.Equals(PauseBackgroundSound))
                {
                    EndBgSound();
                }
                else if (simpleEventWithId.Id.Equals(ResumeBackgroundSound))
                {
                    StartBgSound();
                }

                // Every SimpleEventWithId, including ids other than these two, returns false here
                // and never reaches the base handler.
                return false;
            }

            return base.HandleEvent(e);
        }
    }
}
