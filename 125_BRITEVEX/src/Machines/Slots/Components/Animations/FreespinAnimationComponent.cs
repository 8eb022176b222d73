/*
 * Sets up the animations for free spins and gift spins. At initialization it puts animation
 * factories on many free-spin, gift-spin and scatter transitions of the game state machine. When
 * the slot state initializes, it dispatches events that register the "MakeRequestToStopFreeSpin"
 * and "MakeRequestToStopBeginFreeSpin" transition animations. The optional art-engine component
 * can add extra animations by name before the line and scatter animations and after the start-spin
 * plan. Without it, each of those hooks returns a zero-length empty action, so the combined
 * actions still build.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;

namespace BRITEVEX.Machines.Slots.Components.Animations
{
    public class FreespinAnimationComponent : AnimationComponentBase
    {
        /// <summary>
        /// May be null. Every art-engine hook checks it and falls back to an empty action.
        /// </summary>
        protected ArtEngineComponent _artEngineComponent;

        /// <summary>
        /// Passing no art-engine component gives the plain action-plan-builder animations only.
        /// </summary>
        public FreespinAnimationComponent(ArtEngineComponent artEngineComponent = null)
        {
            _artEngineComponent = artEngineComponent;
        }

        protected override void OnInitialize()
        {
            var stateMachine = GameEnvironment.GameStateMachine;
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            
            // Starting a free spin and starting a gift spin both use the free-spin sound model.
            // The spin config is the only thing that differs between them.
            StateMachineExtensions.SetLazyAnimation(stateMachine.FreeSpinToMakeRequest, () => CreateStartSpinAnimation(apb, GameEnvironment.GameConfig.FreeSpinConfig));
            StateMachineExtensions.SetLazyAnimation(stateMachine.StopToFreeSpin, r => CreateFreeSpinAnimation(apb, r));
            StateMachineExtensions.SetLazyAnimation(stateMachine.StopToEndFreeSpin, r => CreateFreeSpinAnimation(apb, r));
            // Stopping into a free spin, into the end of free spins, and into the start of a gift
            // spin all share one animation.
            StateMachineExtensions.SetLazyAnimation(stateMachine.StopToBeginGiftSpin, r => CreateFreeSpinAnimation(apb, r));
            // Entering EndOfFreeSpins clears the drawable win lines, so lines from the last free
            // spin are not left on screen.
            stateMachine.EndOfFreeSpins.EnterAction = new GCFriendlyLazyAction(() => new FuncIntervalAction(GameEnvironment.LineRenderObject.DrawableLines.Clear, true));
            // Uses the scatter animation, with the free-spin config and the regular sound model.
            StateMachineExtensions.SetLazyAnimation(stateMachine.StopToBeginFreeSpin, r => CreateScatterAnimation(apb, r));
            StateMachineExtensions.SetLazyAnimation(stateMachine.MakeRequestToStopBeginGift, 
                r => apb.BuildStopRegularSpinPlan(r.ViewReels, GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel));
            // Gift spins use their own spin config here, but the free-spin sound model.
            StateMachineExtensions.SetLazyAnimation(stateMachine.GiftSpinToMakeRequest, () => CreateStartSpinAnimation(apb, GameEnvironment.GameConfig.GiftSpinConfig));
            StateMachineExtensions.SetLazyAnimation(stateMachine.MakeRequestToStopGift, 
                r => apb.CheckAnticipationsBehavior(r.ViewReels, GameEnvironment.GameConfig.AnticipationConfig, GameEnvironment.GameConfig.GiftSpinConfig, GameEnvironment.FreeSpinSoundModel));
            StateMachineExtensions.SetLazyAnimation(stateMachine.BonusToBeginFreeSpin, 
                r => apb.BuildScatterLineAnimation(r.WinLines, r.ViewReels, GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.GameConfig.AnticipationConfig, GameEnvironment.FreeSpinSoundModel));
            StateMachineExtensions.SetLazyAnimation(stateMachine.StopToGiftSpin, r => CreateGiftFreeSpinAnimation(apb, r));
            StateMachineExtensions.SetLazyAnimation(stateMachine.StopToEndGiftFreeSpin, r => CreateGiftFreeSpinAnimation(apb, r));
            // Entering BeginFreeSpins only calls the state machine's Resume, so the state runs no
            // animation of its own.
            stateMachine.BeginFreeSpins.EnterAction = new FuncIntervalAction(stateMachine.Resume, true);
        }

        /// <summary>
        /// Built by name from the art engine when one is present. Otherwise it is a zero-length
        /// empty action.
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationBeforeFreespinReelsStopOld()
        {
            if(_artEngineComponent != null)
                return _artEngineComponent.BuildAnimation("GetFeatureAnimationBeforeFreespinReelsStopOld");
            return new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// Builds anticipation with the regular spin config and regular sound model, not the
        /// free-spin ones. It reads only the current response's view reels.
        /// </summary>
        protected virtual AbstractIntervalAction CreateMakeRequestToStopBeginFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx current, SpinResponseEx previous)
        {
            return apb.CheckAnticipationsBehavior(current.ViewReels, GameEnvironment.GameConfig.AnticipationConfig, GetRegularSpinConfig(), GetRegularSoundModel());
        }

        /// <summary>
        /// Runs the builder's start-spin plan first, then the art-engine animation
        /// "CreateStartSpinAnimation.Old".
        /// </summary>
        protected virtual AbstractIntervalAction CreateStartSpinAnimation(BaseActionPlanBuilder apb, global::ReelsEngine.BaseGame.Config.ISpinConfig spinConfig)
        {
            return new SeriesAction(
                apb.BuildStartSpinPlan(
                    spinConfig,
                    GameEnvironment.FreeSpinSoundModel,
                    GameEnvironment.GameConfig.AnticipationConfig),
                GetActionAnim("CreateStartSpinAnimation.Old"));
        }

        /// <summary>
        /// The art-engine hook comes first, then the free-spin line animation built with the
        /// free-spin config and sound model.
        /// </summary>
        protected virtual AbstractIntervalAction CreateFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return new SeriesAction(
                GetFeatureAnimationBeforeFreespinReelsStopOld(),
                apb.BuildFreeSpinsLineAnimation(
                    response.WinLines,
                    response.ViewReels,
                    GameEnvironment.GameConfig.FreeSpinConfig,
                    GameEnvironment.FreeSpinSoundModel));
        }

        /// <summary>
        /// Combines the art-engine scatter hook with the scatter line animation, using the
        /// free-spin config but the regular sound model.
        /// </summary>
        protected virtual AbstractIntervalAction CreateScatterAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return new SequenceInterval(
                GetFeatureAnimationBeforeScatterLineAnimationOld(),
                apb.BuildScatterLineAnimation(
                    response.WinLines,
                    response.ViewReels,
                    GameEnvironment.GameConfig.FreeSpinConfig,
                    GameEnvironment.GameConfig.AnticipationConfig,
                    GetRegularSoundModel()));
        }

        protected AbstractIntervalAction GetFeatureAnimationBeforeScatterLineAnimationOld()
        {
            if (_artEngineComponent != null)
                return _artEngineComponent.BuildAnimation("GetFeatureAnimationBeforeScatterLineAnimationOld");
            return new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// Gift spins build no art-engine animation first. They use the gift-spin config with the
        /// free-spin sound model.
        /// </summary>
        protected virtual AbstractIntervalAction CreateGiftFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return apb.BuildFreeSpinsLineAnimation(response.WinLines, response.ViewReels, GameEnvironment.GameConfig.GiftSpinConfig, GameEnvironment.FreeSpinSoundModel);
        }

        /// <summary>
        /// This chooses between free-spin and regular settings for the anticipation.
        /// </summary>
        protected virtual AbstractIntervalAction MakeRequestToStopFreeSpinsAnimation(BaseActionPlanBuilder apb, SpinResponseEx current, SpinResponseEx previous)
        {
            // When the check passes, the free-spin config and sound model are used. When it fails,
            // for example when there is no previous response, the regular ones are used.
            if (FreeSpinWasNotInterrupted(current, previous))
            {
                return apb.CheckAnticipationsBehavior(current.ViewReels,
                    GameEnvironment.GameConfig.AnticipationConfig,
                    GameEnvironment.GameConfig.FreeSpinConfig,
                    GameEnvironment.FreeSpinSoundModel);
            }
            return apb.CheckAnticipationsBehavior(current.ViewReels,
                GameEnvironment.GameConfig.AnticipationConfig,
                GetRegularSpinConfig(),
                GetRegularSoundModel());
        }

        /// <summary>
        /// Builds a named art-engine animation. If the art engine's main builder has nothing
        /// current, it first gets the game environment and runs a build. The response is null
        /// unless a caller passes one.
        /// </summary>
        private AbstractIntervalAction GetActionAnim(string s, SpinResponseEx spinResponseEx = null)
        {
            if(_artEngineComponent != null)
            {
                // With no main builder, this step is skipped and BuildAnimation is called
                // directly.
                if (_artEngineComponent.MainBuilder != null && _artEngineComponent.MainBuilder.HasCurrent == false)
                {
                    _artEngineComponent.MainBuilder.SetGameEnvironment(GameEnvironment);
                    _artEngineComponent.MainBuilder.Build(spinResponseEx, null, null);
                }

                return _artEngineComponent.BuildAnimation(s);
            }
            return new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// Returns false when previous is null. Otherwise it is true if the previous response had
        /// free spins. For example, previous.FreeSpins.Count of 3 gives true. It is also true if
        /// the previous response had none and the current one begins free spins. With a count of 0
        /// and IsBegin false, it returns false.
        /// </summary>
        protected bool FreeSpinWasNotInterrupted(SpinResponseEx current, SpinResponseEx previous)
        {
            return previous != null && ((previous.FreeSpins.Count == 0 && current.FreeSpins.IsBegin) || previous.FreeSpins.Count > 0);
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Handled here, and the base handler is not called for this event.
            if (e is SlotStateInitEvent)
            {
                OnSlotStateInitEvent();
                return false;
            }
            return base.HandleEvent(e);
        }

        private void OnSlotStateInitEvent()
        {
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            // Both lambdas read CurrentResponse and PreviousResponse when the animation is
            // requested, so the interruption check in MakeRequestToStopFreeSpinsAnimation sees the
            // latest pair of responses.
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent("MakeRequestToStopFreeSpin", "default",
                () => MakeRequestToStopFreeSpinsAnimation(apb, CurrentResponse, PreviousResponse)));
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent("MakeRequestToStopBeginFreeSpin", "default", 
                () => CreateMakeRequestToStopBeginFreeSpinAnimation(apb, CurrentResponse, PreviousResponse)));
        }
    }
}
