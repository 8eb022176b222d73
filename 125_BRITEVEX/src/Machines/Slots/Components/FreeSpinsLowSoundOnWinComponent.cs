/*
 * Lowers the state-driven free-spin background when the last reel stops on a spin with win lines.
 * It raises the background again when reel 0 accelerates. This happens only while free spins or
 * autospins are active, and only between start and stop.
 */
using Monosyne.Ext;
using SF.Common.Extensions;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Events;
using Monosyne.Core;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FreeSpinsLowSoundOnWinComponent : FreeSpinsSoundWithStatesComponent
    {
        /// <summary>
        /// The reel handlers are attached on start and detached on stop, so repeated start and stop
        /// cycles never stack duplicate handlers.
        /// </summary>
        protected override void OnStart()
        {
            GameEnvironment.ReelEngine.ReelStoped += CheckForWin;
            GameEnvironment.ReelEngine.ReelAccelerated += RestoreBgSound;
        }

        protected override void OnStop()
        {
            GameEnvironment.ReelEngine.ReelStoped -= CheckForWin;
            GameEnvironment.ReelEngine.ReelAccelerated -= RestoreBgSound;
        }

        protected virtual void RestoreBgSound(int obj)
        {
            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins)
                if(obj == 0)
                    HighSound();
        }

        /// <summary>
        /// The last reel is index ReelCount - 1. With 5 reels, reel 4 stopping with at least one
        /// win line lowers the sound.
        /// </summary>
        protected virtual void CheckForWin(int obj)
        {
            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins)
                if (obj == GameEnvironment.ReelEngine.ReelConfig.ReelCount - 1 &&
                    GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse.WinLines.Count > 0)
                    LowSound();
        }
    }
}
