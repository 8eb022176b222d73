/*
 * Keeps the play and stop timing of the parent but sends "sound" and "stop_sound" state-machine
 * events to the scene node instead of driving a sound player.
 */
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FreeSpinsRegularSoundWithStatesComponent : FreeSpinsRegularSoundComponent
    {
        /// <summary>
        /// Hides the parent's private field. The parent field is never assigned here, because this
        /// OnInitialize does not call the base one.
        /// </summary>
        private ControlNode _bgSound;

        protected override void OnInitialize()
        {
            _bgSound = GameEnvironment.RootScene.FindById<ControlNode>("reels_free_spin");
        }

        protected override void PlayBgSound()
        {
            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins)
                _bgSound.PostStateMachineEvent("sound");
        }

        protected override void StopBgSound()
        {
            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins)
                _bgSound.PostStateMachineEvent("stop_sound");
        }
    }
}
