/*
 * Sets up the free-spin and gift-spin transition animations with the game's respin-aware action
 * plan builder. Start plans are attached directly to the state machine during initialization. Stop
 * plans for free spins are registered through the event dispatcher once the slot state is
 * initialized. Start plans exclude the reels restored in the current response, and stop plans
 * exclude those restored in the previous response.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using ReelsEngine;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Games.Game296.Slot.Animations
{
    internal class SoaringSpinsFreeSpinAnimationComponent : FreespinAnimationComponent
    {
        /// <summary>
        /// Null is passed to the base constructor.
        /// </summary>
        public SoaringSpinsFreeSpinAnimationComponent() : base(null)
        {
        }

        protected override void OnInitialize()
        {
            // Runs before the lazy animations are set, so the base setup happens first.
            base.OnInitialize();
            GameStateMachine<SpinResponseEx> sm = GameEnvironment.GameStateMachine;
            SoaringSpinsActionPlanBuilder sapb = GameEnvironment.GetActionPlanBuilder<SoaringSpinsActionPlanBuilder>();

            // The lambda runs when the transition is taken. The excluded reels are therefore read
            // from the response current at that time, not at initialization.
            sm.FreeSpinToMakeRequest.SetLazyAnimation(() => sapb.BuildStartBonusRespinPlan(
                GameEnvironment.GameConfig.FreeSpinConfig, 
                GameEnvironment.FreeSpinSoundModel, 
                GameEnvironment.GameConfig.AnticipationConfig,
                SoaringSpinsUtils.GetExcludedReels(sm.MakeRequest.CurrentResponse, Params.SlotColumns)));
            // Gift spins stop with the gift spin config but reuse the free-spin sound model.
            sm.MakeRequestToStopGift.SetLazyAnimation(r => BuildRespinStopAction(r, GameEnvironment.GameConfig.GiftSpinConfig, GameEnvironment.FreeSpinSoundModel));
            sm.GiftSpinToMakeRequest.SetLazyAnimation(() => sapb.BuildStartBonusRespinPlan(
                GameEnvironment.GameConfig.GiftSpinConfig, 
                GameEnvironment.FreeSpinSoundModel,
                GameEnvironment.GameConfig.AnticipationConfig,
                SoaringSpinsUtils.GetExcludedReels(sm.MakeRequest.CurrentResponse, Params.SlotColumns)));
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            if (e is SlotStateInitEvent)
            {
                OnSlotStateInitEvent();
                // The init event is consumed here and is not passed to the base handler.
                return false;
            }

            return base.HandleEvent(e);
        }

        private void OnSlotStateInitEvent()
        {
            // The stop uses the free-spin config and sound when the free spin was not interrupted.
            // Otherwise it uses the regular spin config and sound. The check is made each time the
            // animation is built.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent("MakeRequestToStopFreeSpin", "default", () => FreeSpinWasNotInterrupted(CurrentResponse, PreviousResponse) ? BuildRespinStopAction(CurrentResponse, GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel) : BuildRespinStopAction(CurrentResponse, GetRegularSpinConfig(), GetRegularSoundModel())));
            // The first stop of a free-spin sequence always uses the regular spin config and
            // sound.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent("MakeRequestToStopBeginFreeSpin", "default", () => BuildRespinStopAction(CurrentResponse, GetRegularSpinConfig(), GetRegularSoundModel())));
        }

        private AbstractIntervalAction BuildRespinStopAction(SpinResponseEx r, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            // Shared by every stop plan in this component. Win lines, view reels and respin count
            // come from the given response, while excluded reels always come from the state
            // machine's previous response.
            return GameEnvironment.GetActionPlanBuilder<SoaringSpinsActionPlanBuilder>().BuildStopBonusRespinPlan(r.WinLines, r.ViewReels, GameEnvironment.GameConfig.AnticipationConfig, spinConfig, soundModel, r.RespinCount, SoaringSpinsUtils.GetExcludedReels(GameEnvironment.GameStateMachine.MakeRequest.PreviousResponse, Params.SlotColumns));
        }
    }
}
