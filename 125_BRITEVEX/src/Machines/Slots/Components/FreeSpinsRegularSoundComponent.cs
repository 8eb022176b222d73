/*
 * Plays the free-spin background sound when a spin request begins and stops it when the Stop state
 * is entered, only during free spins or autospins.
 */
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using System.Linq;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FreeSpinsRegularSoundComponent : SlotComponentBase
    {
        private SoundPlayerNode _bgSound;

        protected override void OnInitialize()
        {
            // FirstOrDefault gives null if the node holds no SoundPlayerNode.
            _bgSound = GameEnvironment.RootScene.FindById<AbstractNode>("reels_free_spin").FindByType<SoundPlayerNode>().FirstOrDefault();
        }

        /// <summary>
        /// Handlers are attached on start and detached on stop, so they run only while the
        /// component is active.
        /// </summary>
        protected override void OnStart()
        {
            StateMachine.BeginMakeRequest.Entering += PlayBgSound;
            StateMachine.Stop.Entered += StopBgSound;
        }

        protected override void OnStop()
        {
            StateMachine.BeginMakeRequest.Entering -= PlayBgSound;
            StateMachine.Stop.Entered -= StopBgSound;
        }

        protected virtual void PlayBgSound()
        {
            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins)
                _bgSound.Play();
        }

        protected virtual void StopBgSound()
        {
            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins)
                _bgSound.Stop();
        }
    }
}
