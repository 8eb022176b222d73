/*
 * Replaces the regular spin's start and stop animations with plans that respect respins. The spin
 * start excludes reels restored in the current response. Returning to the regular spin state plays
 * a line animation only after a respin. The spin stop is registered through the dispatcher and
 * excludes reels restored in the previous response.
 */
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Respin;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game296.Slot.Animations
{
    internal class SoaringSpinsRegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        /// <summary>
        /// Null is passed to the base constructor.
        /// </summary>
        public SoaringSpinsRegularSpinAnimationComponent() : base(null)
        {
        }

        protected override void CreateStartSpinAnimation(GameStateMachine<SpinResponseEx> sm, BaseActionPlanBuilder apb)
        {
            // The base builder argument is ignored. The game-specific builder is fetched from the
            // environment instead.
            SoaringSpinsActionPlanBuilder sapb = GameEnvironment.GetActionPlanBuilder<SoaringSpinsActionPlanBuilder>();
            sm.IdleToMakeRequest.SetLazyAnimation(() => sapb.BuildStartBonusRespinPlan(
                GetRegularSpinConfig(), 
                GetRegularSoundModel(), 
                GameEnvironment.GameConfig.AnticipationConfig,
                SoaringSpinsUtils.GetExcludedReels(sm.MakeRequest.CurrentResponse, Params.SlotColumns)));
            sm.StopToRegularSpin.SetLazyAnimation(r => 
            {
                // A non-respin result produces a zero-duration empty action, so the transition
                // adds no animation.
                if (!RespinUtils.IsRespin(r))
                {
                    return new EmptyIntervalAction(0f);
                }

                // After a respin, win lines are played using the builder's free-spins line
                // animation with the regular spin config and sound.
                return sapb.BuildFreeSpinsLineAnimation(r.WinLines, r.ViewReels, GetRegularSpinConfig(), GetRegularSoundModel());
            });
        }

        protected override void CreateStopAnimation(GameStateMachine<SpinResponseEx> sm, BaseActionPlanBuilder apb)
        {
            SoaringSpinsActionPlanBuilder sapb = GameEnvironment.GetActionPlanBuilder<SoaringSpinsActionPlanBuilder>();
            // Registered under the MakeRequestToStopRegularSpin transition name. As with the other
            // stop plans, the current response supplies lines, reels and respin count, while the
            // previous response supplies the excluded reels.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent("MakeRequestToStopRegularSpin", "default", () => sapb.BuildStopBonusRespinPlan(
                CurrentResponse.WinLines, 
                CurrentResponse.ViewReels, 
                GameEnvironment.GameConfig.AnticipationConfig, 
                GetRegularSpinConfig(), 
                GetRegularSoundModel(), 
                CurrentResponse.RespinCount,
                SoaringSpinsUtils.GetExcludedReels(sm.MakeRequest.PreviousResponse, Params.SlotColumns))));
        }
    }
}
