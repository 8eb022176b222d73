/*
 * Plays the reels' background loop during spins and switches between two scene nodes found in
 * OnStart. One node is used while the current response still has free spins left, and the other is
 * used when it has none. On the response that begins free spins, the switch can be held back until
 * the animation component's WaitForTransformAction reports Done, so the new loop starts after the
 * sticky-wild transform. HighSound runs the same selection.
 */
using Core.Base;
using Monosyne.Ext;
using Monosyne.Fade;
using Monosyne.Progress;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.IdleAnimationUtils;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.Sounds.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.Sounds.NoReelsAndFslSounds;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    internal class DespicableWolfFreeSpinSoundComponent : FreeSpinsLowSoundOnWinComponent
    {
        private readonly DespicableWolfFreeSpinsAnimationComponent _freeSpinsAnimationComponent;

        private ControlNode _freeSpinSoundObject;
        private ControlNode _regularSpinSoundObject;

        public DespicableWolfFreeSpinSoundComponent(
            DespicableWolfFreeSpinsAnimationComponent freeSpinsAnimationComponent)
        {
            _freeSpinsAnimationComponent = freeSpinsAnimationComponent;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Both nodes are looked up once by name with a breadth-first search of the root scene
            // and are cast to ControlNode.
            _freeSpinSoundObject = (ControlNode) GameEnvironment.RootScene.BfSearch("reels_free_spin");
            _regularSpinSoundObject = (ControlNode) GameEnvironment.RootScene.BfSearch("reels_spin");
        }

        protected override void StartBgSound()
        {
            // The start is deferred only when the response begins free spins and the wait action
            // already exists. In every other case the loop is chosen at once.
            if (StateMachine.MakeRequest.CurrentResponse.FreeSpins.IsBegin &&
                _freeSpinsAnimationComponent.WaitForTransformAction != null)
            {
                _freeSpinsAnimationComponent.WaitForTransformAction.Done += StartSound;
            }
            else
            {
                StartSound();
            }
        }

        internal protected override void HighSound()
        {
            StartSound();
        }

        private void StartSound()
        {
            var old = _bgSoundObject;

            // The choice depends on the remaining count. For example, Count 3 picks the free-spin
            // node, and Count 0 falls back to the regular spin node.
            _bgSoundObject = StateMachine.MakeRequest.CurrentResponse.FreeSpins.Count > 0
                ? _freeSpinSoundObject
                : _regularSpinSoundObject;

            // "stop_sound" goes only to the previous node and only when the choice changed. The
            // chosen node receives "sound" on every call, even when it was already playing.
            if (_bgSoundObject != old)
            {
                old.PostStateMachineEvent("stop_sound");
            }
            
            _bgSoundObject.PostStateMachineEvent("sound");
        }
    }
}
