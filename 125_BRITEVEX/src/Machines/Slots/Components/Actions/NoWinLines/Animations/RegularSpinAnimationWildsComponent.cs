/*
 * Regular spin animations with wild handling for slots without drawn win lines. The class derives
 * from the common regular spin component, not the no-win-line one, so it repeats the free spins
 * sound lookup in OnStart and the lazy StartSpinAction setup itself. Its manual and auto spin
 * factories build wild-aware actions that share one PlayedNonWilds list, which InitData fills from
 * restored data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Animations;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.ReelsEngine;
using GameStateMachine = ReelsEngine.BaseGame.StateMachine.GameStateMachine<BRITEVEX.Machines.Networking.Model.SpinResponseEx>;
namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations
{
    public class RegularSpinAnimationWildsComponent : Slots.Components.Actions.Animations.RegularSpinAnimationComponent, IFeatureCore
    {
        /// <summary>
        /// Null until OnStart runs; the auto spin factory passes whatever this field holds when it
        /// is called.
        /// </summary>
        protected SoundPlayerNode FsSound;
        /// <summary>
        /// The same list instance goes to every manual and auto spin action built here, so values
        /// added through InitData reach every later action.
        /// </summary>
        public readonly List<int> PlayedNonWilds = new List<int>();

        /// <summary>
        /// Passes no art engine component to the base.
        /// </summary>
        public RegularSpinAnimationWildsComponent()
            : base(null)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            FsSound = SlotSceneHelper.GetFreeSpinsSound(GameEnvironment.RootScene);
        }

        protected override void CreateStartSpinAnimation(GameStateMachine sm, BaseActionPlanBuilder apb)
        {
            // Deferred so that the configs and the regular sound model are read when the lambda
            // runs.
            sm.IdleToMakeRequest.SetLazyAnimation(() =>
                new StartSpinAction(GameEnvironment.ReelEngine, GameEnvironment.AnticipatorActivator,
                    GameEnvironment.GameConfig.AnticipationConfig, GameEnvironment.LineRenderObject,
                    GetRegularSoundModel().GetStartSpinSound(),
                    GetRegularSpinConfig()));
        }

        protected override AbstractIntervalAction CreateLineAnimation(BaseActionPlanBuilder apb, Networking.Model.SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            return new RegularSpinNoWinLineWildsAction(GameEnvironment.ReelEngine, response.ViewReels, response.WinLines,
										GameEnvironment.LineModel, GameEnvironment.LineRenderObject, GetRegularSpinConfig(),
										"repeated", Params.WildIcons, GetRegularSoundModel().GetWinSound(), PlayedNonWilds);
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(BaseActionPlanBuilder apb, Networking.Model.SpinResponseEx response, Func<IReelSoundModel> soundModelFactory)
        {
            // Unlike the manual spin action, this one gets the free spin config, the sound model
            // from soundModelFactory and FsSound. The wild icons and "repeated" come in the
            // opposite order to the manual spin action's arguments.
            return new AutoSpinNoWinLineWildsAction(GameEnvironment.ReelEngine, response.ViewReels,
											response.WinLines, GameEnvironment.LineModel,
											GameEnvironment.LineRenderObject, GameEnvironment.GameConfig.FreeSpinConfig,
											soundModelFactory().GetWinSound(), FsSound, Params.WildIcons, "repeated", PlayedNonWilds);
        }

        public void InitData(Dictionary<string, object> data)
        {
            // Follows the same rule as the free spin wilds component: fewer than two entries,
            // including a lone PlayedNonWilds key, means nothing is added.
            if (data == null || data.Count <= 1)
                return;

            if (data.ContainsKey("PlayedNonWilds"))
                PlayedNonWilds.Add(Convert.ToInt32(data["PlayedNonWilds"]));
        }
    }
}
