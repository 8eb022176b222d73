/*
 * Plays and fades out the free-spin background sound by posting the sound and fade_out events to
 * the reels_free_spin node. It does this only while the slot is in free spins or autospins.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class FreeSpinsFadeRegularSoundComponent : FreeSpinsRegularSoundComponent
    {
        private ControlNode _bgSound;

        protected override void OnInitialize()
        {
            // The node must exist in the root scene, because both sound methods use it without a
            // null check.
            _bgSound = GameEnvironment.RootScene.FindById<ControlNode>("reels_free_spin");
           
        }

        protected override void PlayBgSound()
        {
            // Outside free spins and autospins this does nothing, so regular spins get no
            // background sound from this node.
            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins)
            {
                _bgSound.PostStateMachineEvent("sound");
            }
        }

        protected override void StopBgSound()
        {
            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins)
            {
                // The fade is triggered under the same condition as playback.
                _bgSound.PostStateMachineEvent("fade_out");
            }
        }
    }
    
}
