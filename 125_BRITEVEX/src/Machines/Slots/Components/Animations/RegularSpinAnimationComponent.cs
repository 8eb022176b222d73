/*
 * Wires the regular spin animations into the game state machine and forwards many state and reel
 * events to an optional art engine. At initialization it sets lazy animations on the
 * idle-to-request, regular-spin-to-idle, bonus-to-idle and immediate-stop transitions. It also
 * subscribes handlers that build a named animation from the art engine and start it on the root
 * scene. The stop animation is registered later, when a slot state init event arrives, by
 * dispatching a registration event. Dispose removes each event handler subscribed at
 * initialization.
 */
using System;
using ReelsEngine;
using static ReelsEngine.BaseGame.ActionPlans;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Configs.Spin.EasingValueConfig;
using Monosyne.Device;
using Monosyne.Ext;
using BRITEVEX.Machines.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Components.FeatureAnimations;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Presenters;
using BRITEVEX.Machines.Slots.FreeFallSlot.StateMachine.NotAnimations.NewTransitions;
using Core.Controllers.Infra.Events;
using BRITEVEX.AnimationActions.Quests.Facebook;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.Machines.Slots.Games.Common.Quests;
using static BRITEVEX.Machines.Slots.Games.Common.RegularWildActionPlans;
using BRITEVEX.AnimationActions.Quests;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.StateMachine.Transitions;
using BRITEVEX.Machines.Slots.Components.Infra.Events;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.FeatureGameAnimations;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Slots.MachineFeatures;
using Monosyne.Tools;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Transitions.MakeRequestToIdle;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.NotAnimation;
using BRITEVEX.Machines.Slots.Components.SlotStateAnimations;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using Monosyne.Fsm;
using BRITEVEX.Machines.Utils.Extensions;
using BRITEVEX.Machines.Slots.Components.Analytics;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
// using BRITEVEX.Machines.Slots.Model; (a namespace the program does not hold; nothing of it is used here)

namespace BRITEVEX.Machines.Slots.Components.Animations
{
    public class RegularSpinAnimationComponent : AnimationComponentBase
    {
        /// <summary>
        /// Optional. When it is null, every art-engine handler does nothing and the feature hooks
        /// return EmptyIntervalAction(0), so only the base action plans play.
        /// </summary>
        protected readonly ArtEngineComponent _artEngineComponent;
        /// <summary>
        /// Set only when the state machine is a FreeFallGameStateMachine. It is kept so that
        /// dispose can detach the respin handler from the same object.
        /// </summary>
        private FreeFallGameStateMachine<SpinResponseEx> _jsm;

        public RegularSpinAnimationComponent(ArtEngineComponent artEngineComponent = null)
        {
            _artEngineComponent = artEngineComponent;
        }

        protected override void OnInitialize()
        {
            var sm = GameEnvironment.GameStateMachine;
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();

            // The start-spin animation is set now, but the stop animation waits for the slot state
            // init event (see OnSlotStateInitEvent).
            CreateStartSpinAnimation(sm, apb);

            // Both transitions take the same line-animation path with the transition's response.
            // The bonus one supplies a DummySoundModel factory instead of the regular sound model.
            sm.RegularSpinToIdle.SetLazyAnimation(r => GetLineAniamtion(apb, r, GetRegularSoundModel));
            sm.BonusToIdle.SetLazyAnimation(r => GetLineAniamtion(apb, r, () => new DummySoundModel()));

            // The wait-for-stop action is created each time MakeRequest is entered and stored in
            // this captured local. The immediate-stop transition returns that same instance, so it
            // waits on the reel engine of the latest request. Until the first MakeRequest entry,
            // the lambda returns null.
            AbstractIntervalAction waitForStopAction = null;
            sm.MakeRequest.EnterAction = new FuncIntervalAction(() => waitForStopAction = global::ReelsEngine.BaseGame.ActionPlans.Spin.WaitForSlotStop(GameEnvironment.ReelEngine), true);
            sm.ImmediatelyStopToStop.SetLazyAnimation(() => waitForStopAction);

            // The as cast gives null for any other state machine type, and then the respin handler
            // is skipped.
            _jsm = StateMachine as FreeFallGameStateMachine<SpinResponseEx>;
            if (_jsm != null)
            {
                _jsm.Respin.Entered += RunRespinOnParamedEntered;
            }

            StateMachine.InitGame.Entered += RunInitGameOnParamedEntered;

            GameEnvironment.SlotState.StartFreeSpins += RunStartFreeSpinsSpinOnParamedEntered;
            GameEnvironment.SlotState.StopFreeSpins += RunStopFreeSpinsSpinOnParamedEntered;

            StateMachine.RegularSpin.Entered += RunRegularSpinOnParamedEntered;
            StateMachine.FreeSpin.Entered += RunRegularFreeSpinOnParamedEntered;

            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreespins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnEndFreespins;

            // Reel events are attached only when the environment and the reel engine exist.
            // OnDispose checks the same condition before detaching them.
            if (GameEnvironment != null && GameEnvironment.ReelEngine != null)
            {
                GameEnvironment.ReelEngine.ReelDirectionChange += OnReelDirectionChange;
                GameEnvironment.ReelEngine.ReelStoped += OnReelStopped;
            }

            sm.ImmediatelyStop.Entered += OnImmidiatelyStopEntered;
            sm.Idle.Exited += OnIdleExit;
            sm.FreeSpin.Exited += OnFreeSpinExit;
            sm.Stop.Exited += OnStopExit;
            sm.BeginFreeSpins.Exited += StateMachineBeginFreeSpinsExited;

            sm.BeginMakeRequest.Entering += StateMachineBeginMakeRequestEntering;
            sm.BeginFreeSpins.Entering += OnBeginFreeSpinsEntering;
        }

        /// <summary>
        /// A SlotStateInitEvent is handled here and returns false without reaching
        /// base.HandleEvent. Every other event goes to the base.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            var slotStateInitEvent = e as SlotStateInitEvent;
            if (slotStateInitEvent != null)
            {
                OnSlotStateInitEvent();
                return false;
            }
            return base.HandleEvent(e);
        }

        /// <summary>
        /// Virtual so that subclasses can change the general free-spins start. CheckBuilder runs
        /// first so the art engine's main builder has a result for this response before the named
        /// animation is built.
        /// </summary>
        protected virtual void OnStartFreespins(SpinResponseEx spinResponseEx)
        {
            CheckBuilder(spinResponseEx);
            DoActionAnim("GameEnvironment.SlotState.StartGeneralFreeSpins.Old");
        }

        /// <summary>
        /// Runs on each SlotStateInitEvent and dispatches the stop-animation registration again
        /// each time.
        /// </summary>
        private void OnSlotStateInitEvent()
        {
            var sm = GameEnvironment.GameStateMachine;
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            CreateStopAnimation(sm, apb);
        }

        private void RunRegularSpinOnParamedEntered()
        {
            DoActionAnim("StateMachine.ChangeState.Regular.Old");
        }

        private void RunRegularFreeSpinOnParamedEntered()
        {
            DoActionAnim("StateMachine.ChangeState.RegularFreeSpins.Old");
        }

        /// <summary>
        /// Like OnStartFreespins, this prepares the main builder from the response before playing
        /// the animation. The stop counterpart below does not.
        /// </summary>
        private void RunStartFreeSpinsSpinOnParamedEntered(SpinResponseEx spinResponseEx)
        {
            CheckBuilder(spinResponseEx);
            DoActionAnim("StateMachine.ChangeState.ToFreeSpins.Old");
        }

        private void RunStopFreeSpinsSpinOnParamedEntered(SpinResponseEx spinResponseEx)
        {
            DoActionAnim("StateMachine.ChangeState.ToDefault.Old");
        }

        private void RunRespinOnParamedEntered()
        {
            DoActionAnim("Respin.Old");
        }

        private void RunInitGameOnParamedEntered()
        {
            DoActionAnim("InitGame.Old");
        }

        private void OnIdleExit()
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation("StateMachine.Idle.ExitedOld");
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }

        /// <summary>
        /// Common pattern for most handlers here: build the animation for a name key and start it
        /// asynchronously on the root scene without waiting for it. Nothing happens when there is
        /// no art engine.
        /// </summary>
        private void DoActionAnim(string name)
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation(name);
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }

        private void OnImmidiatelyStopEntered()
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation("StateMachine.ImmediatelyStop.EnteredOld");
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }

        private void OnBeginFreeSpinsEntering()
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation("StateMachine.BeginFreeSpins.EnteringOld");
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }

        private void OnReelStopped(int obj)
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation("ReelEngine.ReelStoppedOld");
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }

        private void StateMachineBeginMakeRequestEntering()
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation("StateMachine.BeginMakeRequest.EnteringOld");
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }

        private void OnReelDirectionChange(int obj)
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation("ReelEngine.ReelDirectionChangeOld");
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }

        private void StateMachineBeginFreeSpinsExited()
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation("StateMachine.BeginFreeSpins.ExitedOld");
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }

        protected virtual void OnEndFreespins(SpinResponseEx spinResponseEx)
        {
            DoActionAnim("GameEnvironment.SlotState.StopGeneralFreeSpins.Old");
        }

        /// <summary>
        /// Prepares the art engine's main builder only when HasCurrent is false. Once it has a
        /// current result, later calls leave it unchanged. The environment is set before Build so
        /// the builder can use it.
        /// </summary>
        private void CheckBuilder(SpinResponseEx spinResponseEx)
        {
            if (_artEngineComponent != null && _artEngineComponent.MainBuilder != null && !_artEngineComponent.MainBuilder.HasCurrent)
            {
                _artEngineComponent.MainBuilder.SetGameEnvironment(GameEnvironment);
                _artEngineComponent.MainBuilder.Build(spinResponseEx, null, null);
            }
        }

        /// <summary>
        /// Regular line plan. It runs in series: the art-engine hook before the reels stop, then
        /// the base builder's regular line animation from the response's win lines and view reels,
        /// then the hook after the reels stop. The sound model factory is called once each time
        /// this plan is built.
        /// </summary>
        protected virtual AbstractIntervalAction CreateLineAnimation(
            BaseActionPlanBuilder apb,
            SpinResponseEx response,
            Func<IReelSoundModel> soundModelFactory)
        {
            return new SeriesAction(
                GetFeatureAnimationBeforeReelsStopOld(),
                apb.BuildRegularLineAnimation(response.WinLines,
                    response.ViewReels, GetRegularSpinConfig(), soundModelFactory()),
                GetFeatureAnimationAfterReelsStopOld()
                );
        }

        /// <summary>
        /// Subclasses can override this to insert their own feature animation ahead of the regular
        /// line animation. The default is empty when there is no art engine.
        /// </summary>
        protected virtual AbstractIntervalAction GetFeatureAnimationBeforeReelsStopOld()
        {
            if (_artEngineComponent != null)
            {
                return _artEngineComponent.BuildAnimation("GetFeatureAnimationBeforeReelsStopOld");
            }
            return new EmptyIntervalAction(0);
        }

        protected virtual AbstractIntervalAction GetFeatureAnimationAfterReelsStopOld()
        {
            if (_artEngineComponent != null)
            {
                return _artEngineComponent.BuildAnimation("GetFeatureAnimationAfterReelsStopOld");
            }
            return new EmptyIntervalAction(0);
        }

        protected virtual AbstractIntervalAction GetFeatureAnimationBeforeAutoSpinReelsStopOld()
        {
            if (_artEngineComponent != null)
            {
                return _artEngineComponent.BuildAnimation("GetFeatureAnimationBeforeAutoSpinReelsStopOld");
            }
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Auto-spin variant. It uses the free-spin config both for the line animation and for the
        /// blink duration. It ends with EndBlink on the line render object instead of an after-stop
        /// hook.
        /// </summary>
        protected virtual AbstractIntervalAction CreateAutoSpinsLineAnimation(
            BaseActionPlanBuilder apb,
            SpinResponseEx response,
            Func<IReelSoundModel> soundModelFactory)
        {
            return new SequenceInterval(
                GetFeatureAnimationBeforeAutoSpinReelsStopOld(),
                apb.BuildAutoSpinsLineAnimation(response.WinLines,
                    response.ViewReels, GameEnvironment.GameConfig.FreeSpinConfig,
                    soundModelFactory()),
                RegularWildActionPlans.Line.EndBlink(GameEnvironment.LineRenderObject,
                    GameEnvironment.GameConfig.FreeSpinConfig.BlinkDuration)
                    );
        }

        /// <summary>
        /// The stop animation is not set on the state machine directly. It is registered under the
        /// MakeRequestToStopRegularSpin name with the "default" key through the slot event
        /// dispatcher. Its factory reads CurrentResponse when it runs, so it uses the view reels
        /// current at that time.
        /// </summary>
        protected virtual void CreateStopAnimation(GameStateMachine<SpinResponseEx> sm, BaseActionPlanBuilder apb)
        {
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent(nameof(MakeRequestToStopRegularSpin), "default",
                () => apb.CheckAnticipationsBehavior(CurrentResponse.ViewReels, GameEnvironment.GameConfig.AnticipationConfig, GetRegularSpinConfig(), GetRegularSoundModel())));
        }

        /// <summary>
        /// Lazy, so the regular spin config and sound model are read each time the idle-to-request
        /// transition builds its plan.
        /// </summary>
        protected virtual void CreateStartSpinAnimation(GameStateMachine<SpinResponseEx> sm, BaseActionPlanBuilder apb)
        {
            sm.IdleToMakeRequest.SetLazyAnimation(() => apb.BuildStartSpinPlan(GetRegularSpinConfig(),
                GetRegularSoundModel(), GameEnvironment.GameConfig.AnticipationConfig));
        }

        /// <summary>
        /// The auto-spin flag is checked when the lazy transition animation is built, not when it
        /// was registered, so switching auto-spins on or off between spins changes the plan.
        /// </summary>
        private AbstractIntervalAction GetLineAniamtion(
            BaseActionPlanBuilder apb, SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            return GameEnvironment.SlotState.IsAutospins ?
                CreateAutoSpinsLineAnimation(apb, response, soundModelFactory) :
                CreateLineAnimation(apb, response, soundModelFactory);
        }

        /// <summary>
        /// Each handler is removed from the same object it was added to: StateMachine for the first
        /// group, GameEnvironment.GameStateMachine for the rest. This mirrors OnInitialize, where
        /// sm was that machine.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            StateMachine.InitGame.Entered -= RunInitGameOnParamedEntered;

            GameEnvironment.SlotState.StartFreeSpins -= RunStartFreeSpinsSpinOnParamedEntered;
            GameEnvironment.SlotState.StopFreeSpins -= RunStopFreeSpinsSpinOnParamedEntered;

            StateMachine.RegularSpin.Entered -= RunRegularSpinOnParamedEntered;
            StateMachine.FreeSpin.Entered -= RunRegularFreeSpinOnParamedEntered;

            // The respin handler was attached only when the cast succeeded, so it is detached
            // under the same check.
            if (_jsm != null)
            {
                _jsm.Respin.Entered -= RunRespinOnParamedEntered;
            }

            if (GameEnvironment != null && GameEnvironment.ReelEngine != null)
            {
                GameEnvironment.ReelEngine.ReelDirectionChange -= OnReelDirectionChange;
                GameEnvironment.ReelEngine.ReelStoped -= OnReelStopped;
            }

            GameEnvironment.GameStateMachine.ImmediatelyStop.Entered -= OnImmidiatelyStopEntered;
            GameEnvironment.GameStateMachine.Idle.Exited -= OnIdleExit;
            GameEnvironment.GameStateMachine.FreeSpin.Exited -= OnFreeSpinExit;
            GameEnvironment.GameStateMachine.Stop.Exited -= OnStopExit;
            GameEnvironment.GameStateMachine.BeginFreeSpins.Exited -= StateMachineBeginFreeSpinsExited;

            GameEnvironment.GameStateMachine.BeginMakeRequest.Entering -= StateMachineBeginMakeRequestEntering;
            GameEnvironment.GameStateMachine.BeginFreeSpins.Entering -= OnBeginFreeSpinsEntering;

            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreespins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnEndFreespins;
        }

        private void OnStopExit()
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation("StateMachine.Stop.ExitedOld");
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }

        private void OnFreeSpinExit()
        {
            if (_artEngineComponent != null)
            {
                var animation = _artEngineComponent.BuildAnimation("StateMachine.FreeSpin.ExitedOld");
                GameEnvironment.RootScene.StartActionAsync(animation);
            }
        }
    }
}
