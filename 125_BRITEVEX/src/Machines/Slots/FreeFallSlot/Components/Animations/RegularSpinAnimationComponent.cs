/*
 * Sets up the regular spin side of the free fall slot's respin flow. OnInitialize attaches
 * animation factories to the regular spin, respin and recovery transitions of the state machine
 * and clears the action of the regular spin to idle transition. Going into a respin plays either
 * the autospin or the regular line animation, chosen each time by whether autospins are on; coming
 * back plays the bang animation.
 */
using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.FreeFallSlot.Transitions;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components.Animations
{
    internal class RegularSpinAnimationComponent : Slots.Components.Animations.RegularSpinAnimationComponent
    {
        public RegularSpinAnimationComponent(ArtEngineComponent artEngineComponent = null)
            : base(artEngineComponent)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The same cast requirement as in the free spin component applies: jsm is used without
            // a null check.
            var jsm = StateMachine as FreeFallGameStateMachine<SpinResponseEx>;
            var japb = GameEnvironment.GetActionPlanBuilder<FreeFallActionPlanBuilder>();

            jsm.RegularSpinToRespin.SetLazyAnimation(r => GetRegularSpinToRespinLineAnimation(japb, r.WinLines, r.ViewReels, GetRegularSpinConfig(), GetRegularSoundModel()));
            // Uses the previous respin response's win lines and view reels together with the new
            // response's view reels.
            jsm.RespinToRegularSpin.SetLazyAnimation(r => japb.BuildBangAnimation(jsm.Respin.PreviousResponse.WinLines, jsm.Respin.PreviousResponse.ViewReels, r.ViewReels, GetRegularSpinConfig(), GetRegularSoundModel()));
            // Recovery into a respin only waits a fixed 400 and does not animate.
            jsm.RespinRecoveryToRespin.SetLazyAnimation(r => DelayRespinRecoveryToRespin());

            // Leaves the regular spin to idle transition with no action assigned.
            jsm.RegularSpinToIdle.Action = null;
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction GetRegularSpinToRespinLineAnimation(FreeFallActionPlanBuilder ffapb, List<Line> winLines, List<List<int>> viewReels, global::ReelsEngine.BaseGame.Config.ISpinConfig config, global::ReelsEngine.IReelSoundModel sounds)
        {
            // Checked each time the factory runs, so turning autospins on or off takes effect at
            // the next respin.
            if (GameEnvironment.SlotState.IsAutospins)
            {
                return ffapb.BuildAutoSpinsLineAnimation(winLines, viewReels, config, sounds);
            }
            else
            {
                return ffapb.BuildRegularLineAnimation(winLines, viewReels, config, sounds);
            }
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction DelayRespinRecoveryToRespin()
        {
            return new DelayAction(400f);
        }
    }
}
