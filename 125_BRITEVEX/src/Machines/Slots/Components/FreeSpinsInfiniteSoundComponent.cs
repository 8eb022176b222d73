/*
 * Plays a looping background sound found in the scene while free spins or autospins are running.
 * Starting and ending free spins and autospins go through one HoldAction built with the start and
 * stop callbacks. Separately, entering bonus, scatter or begin-free-spins stops the sound, and
 * leaving those states restarts it if free spins or autospins are still on. Subclasses swap the
 * sound source, the node id or any single subscription through the virtual methods.
 */
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using System.Linq;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components
{
    public class FreeSpinsInfiniteSoundComponent : SlotComponentBase
    {
        /// <summary>
        /// The scene node that holds the sound. Subclasses send it state-machine events instead of
        /// calling the player directly.
        /// </summary>
        protected ControlNode _bgSoundObject;
        protected SoundPlayerNode _bgSound;

        protected HoldAction _soundHoldAction;

        public SoundPlayerNode Sound => _bgSound;

        /// <summary>
        /// CreateBgSound must run first, because the hold action and the subscriptions call methods
        /// that use _bgSound or _bgSoundObject.
        /// </summary>
        protected override void OnInitialize()
        {
            CreateBgSound();
            CreateHoldAction();
            SubscribeHoldActionOnFreeSpins();
            SubscribeHoldActionOnAutospins();
            SubscribeToStateMachine();
        }

        protected virtual void CreateBgSound()
        {
            _bgSoundObject = GameEnvironment.RootScene.BfSearch<ControlNode>(GetBgSoundObjectId());
            // The found node must contain at least one SoundPlayerNode, or First throws during
            // initialization.
            _bgSound = _bgSoundObject.FindByType<SoundPlayerNode>().First();
            _bgSound.Player.Looping = true;
        }

        protected virtual void CreateHoldAction()
        {
            // Every Hold and Release call from the free-spin and autospin subscriptions goes
            // through this one instance, with StartBgSound and EndBgSound as its callbacks.
            _soundHoldAction = new HoldAction(StartBgSound, EndBgSound, false);
        }

        protected virtual void SubscribeHoldActionOnFreeSpins()
        {
            GameEnvironment.SlotState.StartFreeSpins += _ => _soundHoldAction.Hold();
            GameEnvironment.SlotState.BeforeStopFreeSpins += _ => _soundHoldAction.Release();
        }

        protected virtual void SubscribeHoldActionOnAutospins()
        {
            GameEnvironment.SlotState.StartAutospins += () => _soundHoldAction.Hold();
            GameEnvironment.SlotState.StopAutospins += () => _soundHoldAction.Release();
        }

        /// <summary>
        /// Each feature state mutes the background on Entering and gives it back on Exited.
        /// </summary>
        protected virtual void SubscribeToStateMachine()
        {
            StateMachine.Bonus.Entering += PlayIconSound;
            StateMachine.Bonus.Exited += RestoreBackgroundSound;
            StateMachine.Scatter.Entering += PlayIconSound;
            StateMachine.Scatter.Exited += RestoreBackgroundSound;
            StateMachine.BeginFreeSpins.Entering += PlayIconSound;
            StateMachine.BeginFreeSpins.Exited += RestoreBackgroundSound;
        }

        protected virtual void RestoreBackgroundSound()
        {
            if (ShouldRestoreBackgroundSound())
                StartBgSound();
        }

        protected virtual bool ShouldRestoreBackgroundSound()
        {
            return GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins;
        }

        /// <summary>
        /// The stop is limited to free spins or autospins, the same condition
        /// ShouldRestoreBackgroundSound uses, so the pause and the restart match.
        /// </summary>
        protected virtual void PlayIconSound()
        {
            if (GameEnvironment.SlotState.IsFreespins || GameEnvironment.SlotState.IsAutospins)
                EndBgSound();
        }

        protected virtual void StartBgSound()
        {
            _bgSound.Play();
        }

        protected virtual void EndBgSound()
        {
            _bgSound.Stop();
        }

        protected virtual string GetBgSoundObjectId()
        {
            return "reels_free_spin";
        }
    }
}
