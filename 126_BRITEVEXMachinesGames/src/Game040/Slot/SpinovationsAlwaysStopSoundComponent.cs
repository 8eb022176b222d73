/*
 * Stops the start-spin sound when the last reel stops. The handler is attached to ReelStoped in
 * OnStart and detached in OnStop, and reacts only to index ReelCount - 1, for example reel 4 on
 * five reels; free spins and autospins use the free-spin sound model, other spins the regular one.
 */
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    public class SpinovationsAlwaysStopSoundComponent : SlotComponentBase
    {
        protected override void OnStart()
        {
            GameEnvironment.ReelEngine.ReelStoped += ReelEngineOnReelStoped;
        }

        protected override void OnStop()
        {
            GameEnvironment.ReelEngine.ReelStoped -= ReelEngineOnReelStoped;
        }

        private void ReelEngineOnReelStoped(int i)
        {
            if (i == GameEnvironment.ReelConfig.ReelCount - 1)
            {
                var soundModel = GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins
                        ? GameEnvironment.FreeSpinSoundModel
                        : GameEnvironment.RegularSpinSoundModel;

                soundModel.GetStartSpinSound().Stop();
            }
        }
    }
}
