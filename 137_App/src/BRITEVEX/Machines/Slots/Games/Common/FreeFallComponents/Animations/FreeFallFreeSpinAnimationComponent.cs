// Stand-in written from its callers (Game352's PearlIsland free-fall components): the common free-fall free-spin
// animation component, which no file holds. It is the free-spin animation component plus the cascade's respin
// transitions inside free and gift spins, each step a hook a machine overrides.
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.FreeFallSlot;

namespace BRITEVEX.Machines.Slots.Games.Common.FreeFallComponents.Animations
{
    public class FreeFallFreeSpinAnimationComponent : Slots.Components.Animations.FreespinAnimationComponent
    {
        protected readonly MachinesEventAggregator MachinesEventAggregator;

        /// <summary>The free-spins sound of the machine's scene, looked up when the component starts.</summary>
        protected SoundPlayerNode FsSound;

        public FreeFallFreeSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ArtEngineComponent artEngineComponent = null)
            : base(artEngineComponent)
        {
            MachinesEventAggregator = machinesEventAggregator;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (GameEnvironment.RootScene != null)
                FsSound = SlotSceneHelper.GetFreeSpinsSound(GameEnvironment.RootScene);
            if (StateMachine is FreeFallGameStateMachine<SpinResponseEx> ffsm)
                AppendRespinAnimations(ffsm);
        }

        /// <summary>Sets the respin transitions' animations inside free and gift spins.</summary>
        protected virtual void AppendRespinAnimations(FreeFallGameStateMachine<SpinResponseEx> ffsm)
        {
            ffsm.FreeSpinToRespin.SetLazyAnimation(r => CreateRespinAnimation(r, GameEnvironment.GameConfig.FreeSpinConfig));
            ffsm.RespinToFreeSpin.SetLazyAnimation(r => GetExplodeAnimation(ffsm, r, GameEnvironment.RegularSpinSoundModel));
            ffsm.RespinToStop.SetLazyAnimation(r => GetExplodeAnimation(ffsm, r, GameEnvironment.RegularSpinSoundModel));
            ffsm.GiftSpinToRespin.SetLazyAnimation(r => CreateRespinAnimation(r, GameEnvironment.GameConfig.GiftSpinConfig));
            ffsm.RespinToGiftSpin.SetLazyAnimation(r => GetExplodeAnimation(ffsm, r, GameEnvironment.FreeSpinSoundModel));
        }

        /// <summary>The win lines of a cascade step inside free spins.</summary>
        protected virtual AbstractIntervalAction CreateRespinAnimation(SpinResponseEx response, ISpinConfig config)
        {
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            return apb.BuildFreeSpinsLineAnimation(response.WinLines, response.ViewReels, config, GameEnvironment.FreeSpinSoundModel);
        }

        /// <summary>The reels stopping on the response's view reels (a machine's free-spin stop builds on it).</summary>
        protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponseEx response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            return apb.BuildStopRegularSpinPlan(response.ViewReels, spinConfig, soundModel);
        }

        /// <summary>The previous step's winning icons exploded and the response's icons fallen in.</summary>
        protected virtual AbstractIntervalAction GetExplodeAnimation(FreeFallGameStateMachine<SpinResponseEx> ffsm, SpinResponseEx response, IReelSoundModel soundModel)
        {
            var previous = ffsm.Respin.PreviousResponse;
            var apb = GameEnvironment.GetActionPlanBuilder<FreeFallActionPlanBuilder>();
            return apb.BuildBangAnimation(previous.WinLines, previous.ViewReels, response.ViewReels, GameEnvironment.GameConfig.FreeSpinConfig, soundModel);
        }
    }
}
