/*
 * Drives the background sound through string events sent to the sound node's state machine,
 * instead of calling the player. This adds low, high and fade-up levels to the start and stop of
 * the parent.
 */
using Monosyne.Events;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FreeSpinsSoundWithStatesComponent : FreeSpinsInfiniteSoundComponent
    {
        protected override void EndBgSound()
        {
            _bgSoundObject.StateMachine.SendEvent(new ParamEvent<string>("stop_sound"));
        }

        protected override void StartBgSound()
        {
            _bgSoundObject.StateMachine.SendEvent(new ParamEvent<string>("sound"));
        }

        protected internal virtual void LowSound()
        {
            _bgSoundObject.StateMachine.SendEvent(new ParamEvent<string>("low_sound"));
        }

        /// <summary>
        /// Sends the same "sound" event as StartBgSound, so raising the sound back from low and
        /// starting it look the same to the node.
        /// </summary>
        protected internal virtual void HighSound()
        {
            _bgSoundObject.StateMachine.SendEvent(new ParamEvent<string>("sound"));
        }

        protected internal virtual void FadeUpSound()
        {
            _bgSoundObject.StateMachine.SendEvent(new ParamEvent<string>("fade_up_sound"));
        }
    }
}
