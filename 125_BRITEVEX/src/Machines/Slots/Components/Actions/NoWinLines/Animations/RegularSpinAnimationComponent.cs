/*
 * Adapts the regular spin animations for slots without drawn win lines. OnStart caches the free
 * spins sound node after the base start-up. The start-spin override registers a lazily built
 * StartSpinAction on the idle-to-request transition. Manual spins get RegularSpinNoWinLineAction
 * and auto spins get AutoSpinNoWinLineAction, and only the auto-spin action receives FsSound.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using ReelsEngine.Lines;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Animations;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.ReelsEngine;
using GameStateMachine = ReelsEngine.BaseGame.StateMachine.GameStateMachine<BRITEVEX.Machines.Networking.Model.SpinResponseEx>;

namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations
{
    public class RegularSpinAnimationComponent : BRITEVEX.Machines.Slots.Components.Actions.Animations.RegularSpinAnimationComponent
    {
        protected SoundPlayerNode FsSound;

        /// <summary>
        /// The art engine component is optional and goes to the base unchanged.
        /// </summary>
        public RegularSpinAnimationComponent(ArtEngineComponent artEngineComponent = null)
            : base(artEngineComponent)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            FsSound = SlotSceneHelper.GetFreeSpinsSound(GameEnvironment.RootScene);
        }

        protected override void CreateStartSpinAnimation(GameStateMachine sm, BaseActionPlanBuilder apb)
        {
            // The lambda defers building StartSpinAction, so the anticipation config, regular
            // sound model and spin config are read when the lambda runs, not when it is
            // registered.
            sm.IdleToMakeRequest.SetLazyAnimation(() =>
                new StartSpinAction(GameEnvironment.ReelEngine, GameEnvironment.AnticipatorActivator,
                  GameEnvironment.GameConfig.AnticipationConfig, GameEnvironment.LineRenderObject,
                    GetRegularSoundModel().GetStartSpinSound(),
                    GetRegularSpinConfig()));
        }

        protected override AbstractIntervalAction CreateLineAnimation(BaseActionPlanBuilder apb, Networking.Model.SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            return new RegularSpinNoWinLineAction(GameEnvironment.ReelEngine, response.ViewReels, response.WinLines,
										GameEnvironment.LineModel, GameEnvironment.LineRenderObject, GetRegularSpinConfig(),
										"repeated", Params.WildIcons, GetRegularSoundModel().GetWinSound());
        }

        /// <summary>
        /// Auto spins use the free spin config and the win sound of whatever sound model
        /// soundModelFactory returns. Manual spins use the regular config and the regular win
        /// sound.
        /// </summary>
        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            return new AutoSpinNoWinLineAction(GameEnvironment.ReelEngine, response.ViewReels, 
											response.WinLines, GameEnvironment.LineModel,
											GameEnvironment.LineRenderObject, GameEnvironment.GameConfig.FreeSpinConfig,
											soundModelFactory().GetWinSound(), FsSound);
        }
    }
}
