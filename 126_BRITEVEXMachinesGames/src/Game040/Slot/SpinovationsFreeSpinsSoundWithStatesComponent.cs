/*
 * Adds to the base infinite free-spins sound by restarting the background sound when reel 0
 * accelerates during free spins or autospins; a reel index above 0 or a regular spin leaves the
 * sound alone.
 */
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    class SpinovationsFreeSpinsSoundWithStatesComponent : FreeSpinsInfiniteSoundComponent
    {
        protected override void OnInitialize()
        {
            base.OnInitialize();
            GameEnvironment.ReelEngine.ReelAccelerated += RestoreBgSound;
        }

        private void RestoreBgSound(int obj)
        {
            if ((!GameEnvironment.SlotState.IsFreespins && !GameEnvironment.SlotState.IsAutospins) || obj > 0)
                return;
            
            StartBgSound();
        }
    }
}
