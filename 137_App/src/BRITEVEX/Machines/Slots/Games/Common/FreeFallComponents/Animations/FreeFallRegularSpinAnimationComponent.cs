// Stand-in written from its callers (Game352's PearlIsland free-fall components): the common free-fall regular-spin
// animation component, which no file holds. It is the regular-spin animation component plus the cascade's respin
// transitions (win lines shown, then the winning icons exploded and the new ones fallen in), each step a hook a
// machine overrides.
using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.FreeFallSlot;

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Animations
{
    public class FreeFallRegularSpinAnimationComponent : Slots.Components.Animations.RegularSpinAnimationComponent
    {
        /// <summary>The free-spins sound of the machine's scene, looked up when the component starts.</summary>
        protected SoundPlayerNode FsSound;

        public FreeFallRegularSpinAnimationComponent(ArtEngineComponent artEngineComponent = null)
            : base(artEngineComponent)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (GameEnvironment.RootScene != null)
                FsSound = SlotSceneHelper.GetFreeSpinsSound(GameEnvironment.RootScene);
            if (StateMachine is FreeFallGameStateMachine<SpinResponseEx> ffsm)
                AppendRespinAnimations(ffsm);
        }

        /// <summary>The regular spin's stop is the machine's slot-stop action on the current response.</summary>
        protected override void CreateStopAnimation(GameStateMachine<SpinResponseEx> sm, BaseActionPlanBuilder apb)
        {
            GameEnvironment.SlotEventDispatcher.Dispatch(new RegisterTransitionAnimationEvent("MakeRequestToStopRegularSpin", "default",
                () => CreateSlotStopAction(CurrentResponse)));
        }

        /// <summary>Sets the respin transitions' animations: win lines into the respin, the explosion out of it.</summary>
        protected virtual void AppendRespinAnimations(FreeFallGameStateMachine<SpinResponseEx> ffsm)
        {
            ffsm.RegularSpinToRespin.SetLazyAnimation(r => GetRegularSpinToRespinLineAnimation(r, GetRegularSoundModel));
            ffsm.RespinToRegularSpin.SetLazyAnimation(r => GetExplodeAnimation(ffsm, r, GetRegularSoundModel()));
            ffsm.RegularSpinToIdle.Action = null;
        }

        /// <summary>The win lines of a cascade step: the auto-spin lines while auto spins run, the regular ones otherwise.</summary>
        protected AbstractIntervalAction GetRegularSpinToRespinLineAnimation(SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            return GameEnvironment.SlotState.IsAutospins
                ? CreateAutoSpinsLineAnimation(apb, response, soundModelFactory)
                : CreateLineAnimation(apb, response, soundModelFactory);
        }

        /// <summary>The reels stopping on the response's view reels.</summary>
        protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponseEx response)
        {
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            return apb.BuildStopRegularSpinPlan(response.ViewReels, GetRegularSpinConfig(), GetRegularSoundModel());
        }

        /// <summary>The previous step's winning icons exploded and the response's icons fallen in.</summary>
        protected virtual AbstractIntervalAction GetExplodeAnimation(FreeFallGameStateMachine<SpinResponseEx> ffsm, SpinResponseEx response, IReelSoundModel soundModel)
        {
            var previous = ffsm.Respin.PreviousResponse;
            var apb = GameEnvironment.GetActionPlanBuilder<FreeFallActionPlanBuilder>();
            return apb.BuildBangAnimation(previous.WinLines, previous.ViewReels, response.ViewReels, GetRegularSpinConfig(), soundModel);
        }
    }
}
