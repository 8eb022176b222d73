/*
 * Starts the free spin background sound when the reels accelerate during free spins, subscribing
 * on start and unsubscribing on stop.
 */
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{

    class SilverLionFreeSpinsSoundComponent : FreeSpinsLowSoundOnWinComponent
    {
        protected override void OnStart()
        {
            GameEnvironment.ReelEngine.SlotsAccelerated += ReelEngineOnSlotsAccelerated;
        }

        protected override void OnStop()
        {
            GameEnvironment.ReelEngine.SlotsAccelerated -= ReelEngineOnSlotsAccelerated;
        }

        /// <summary>
        /// Acceleration outside free spins is ignored.
        /// </summary>
        private void ReelEngineOnSlotsAccelerated()
        {
            if (GameEnvironment.SlotState.IsFreespins)
                StartBgSound();
        }
    }
}
