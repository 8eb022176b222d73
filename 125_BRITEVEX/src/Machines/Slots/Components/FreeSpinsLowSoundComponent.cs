/*
 * Ducks the state-driven free-spin background to a low sound when the last reel stops on a winning
 * response. It raises the sound again when reel 0 starts accelerating on the next spin. Ending
 * free spins or entering Stop ends the background unless autospins should keep it going. An
 * immediate stop sets a flag that lets that check end the sound during autospins too.
 */
using Monosyne.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components
{
    internal class FreeSpinsLowSoundComponent : FreeSpinsSoundWithStatesComponent
    {
        /// <summary>
        /// Set by an immediate stop and cleared when the background is ended, so it affects only
        /// the next end check.
        /// </summary>
        private bool _stopOnLastReel;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            GameEnvironment.ReelEngine.ReelStoped += CheckForWin;
            GameEnvironment.ReelEngine.ReelAccelerated += RestoreBgSound;
            GameEnvironment.GameStateMachine.EndFreeSpinToIdle.Triggered += CheckForAutoSpins;
            GameEnvironment.GameStateMachine.Stop.Entered += CheckForAutoSpins;
            GameEnvironment.GameStateMachine.ImmediatelyStopToStop.Triggered += (e) => { _stopOnLastReel = true; };
        }

        /// <summary>
        /// Ends the sound only outside free spins, and then only when autospins are off or an
        /// immediate stop happened. For example, during autospins with no immediate stop the sound
        /// keeps playing.
        /// </summary>
        private void CheckForAutoSpins()
        {
            if(!GameEnvironment.SlotState.IsAutospins || _stopOnLastReel)
                if(!GameEnvironment.SlotState.IsFreespins)
                {
                    EndBgSound();
                    _stopOnLastReel = false;
                }
        }

        private void CheckForAutoSpins(Event obj)
        {
            CheckForAutoSpins();
        }

        /// <summary>
        /// Acts only in free spins or autospins, and only for reel index 0 or below, since any
        /// positive index returns. So the high sound comes back once per spin.
        /// </summary>
        protected void RestoreBgSound(int obj)
        {
            if ((!GameEnvironment.SlotState.IsFreespins && !GameEnvironment.SlotState.IsAutospins) || obj > 0)
                return;
            HighSound();
        }

        protected virtual bool IsWin()
        {
            return GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse.WinLines.Count > 0;
        }

        /// <summary>
        /// Only the stop of the last reel counts. With ReelCount 5 that is reel 4, and the low
        /// sound plays only if the current response has win lines.
        /// </summary>
        protected virtual void CheckForWin(int obj)
        {
            if (!GameEnvironment.SlotState.IsFreespins && !GameEnvironment.SlotState.IsAutospins) return;
            if (obj == GameEnvironment.ReelEngine.ReelConfig.ReelCount - 1 && IsWin())
                LowSound();
        }
    }
}
