/*
 * Extends the free-spin background sound handling with a separate autospin loop on the
 * "reels_spin" node, driven by the "sound" and "stop_sound" state events. During free spins the
 * base background sound plays and the autospin loop is stopped. During autospins outside free
 * spins only the autospin loop starts. A win on the last reel lowers the free-spin sound or stops
 * the autospin loop, and RestoreBgSound undoes that.
 */
using Common.Content;
using Core.Model.Audio;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.Model.Game;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game351.Slot
{
    internal class GoddessesOfTroyFreeSpinSoundComponent : FreeSpinsLowSoundOnWinComponent
    {
        #region Private fields
        private ControlNode _autospinSound;
        #endregion

        #region Base methods
        protected override void OnInitialize()
        {
            _autospinSound = GameEnvironment.Sounds.FindById<ControlNode>("reels_spin");
            // Ending free spins runs EndBgSound, which also stops the autospin loop.
            GameEnvironment.SlotState.StopFreeSpins += x =>
            {
                EndBgSound();
            };
            base.OnInitialize();
        }

        protected override void StartBgSound()
        {
            if (GameEnvironment.SlotState.IsFreespins)
            {
                base.StartBgSound();
                StopAutospinSound();
                return;
            }
            // This is checked only when not in free spins; with neither mode active nothing
            // starts.
            if (GameEnvironment.SlotState.IsAutospins)
            {
                StartAutospinSound();
            }
        }

        protected override void EndBgSound()
        {
            base.EndBgSound();
            StopAutospinSound();
        }

        protected override void RestoreBgSound(int obj)
        {
            // Any non-zero argument leaves both sounds untouched.
            if (obj == 0)
            {
                if (GameEnvironment.SlotState.IsFreespins)
                {
                    HighSound();
                    StopAutospinSound();
                }
                else if (GameEnvironment.SlotState.IsAutospins)
                {
                    StartAutospinSound();
                }
            }
        }

        protected override void CheckForWin(int obj)
        {
            var currentResponse = GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse;
            // Acts only when obj equals the last reel index (4 for a five-reel config) and the
            // current response has at least one win line.
            if (obj == GameEnvironment.ReelEngine.ReelConfig.ReelCount - 1 && currentResponse.WinLines.Count > 0)
            {
                if (GameEnvironment.SlotState.IsFreespins)
                {
                    LowSound();
                }
                else if (GameEnvironment.SlotState.IsAutospins)
                {
                    StopAutospinSound();
                }
            }
        }

        private void StopAutospinSound()
        {
            _autospinSound.PostStateMachineEvent("stop_sound");
        }

        private void StartAutospinSound()
        {
            _autospinSound.PostStateMachineEvent("sound");
        }
        #endregion
    }
}
