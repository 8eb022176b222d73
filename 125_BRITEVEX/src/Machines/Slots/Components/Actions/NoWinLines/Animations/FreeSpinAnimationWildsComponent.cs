/*
 * Extends the no-win-line free spin component so that free spin and gift spin wins with a wild on
 * a win line get the wild animation. Each component owns one PlayedNonWilds list and hands that
 * same instance to every action it builds. InitData appends restored values to the list, so those
 * values reach later actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Animations;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using GameStateMachine = ReelsEngine.BaseGame.StateMachine.GameStateMachine<BRITEVEX.Machines.Networking.Model.SpinResponseEx>;
namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations
{
    public class FreespinAnimationWildsComponent: FreeSpinAnimationComponent, IFeatureCore
    {
        /// <summary>
        /// Shared by reference with each FreeSpinNoWinLineWildsAction built here; readonly fixes
        /// the instance, not its contents.
        /// </summary>
        public readonly List<int> PlayedNonWilds = new List<int>();

        protected override AbstractIntervalAction CreateFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            // Passes an empty animation name, unlike the "repeated" name the regular spin actions
            // use.
            return new FreeSpinNoWinLineWildsAction(GameEnvironment.ReelEngine, response.ViewReels,
                response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject, 
                GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel.GetWinSound(), FsSound,
                String.Empty, Params.WildIcons, PlayedNonWilds);
        }

        protected override AbstractIntervalAction CreateGiftFreeSpinAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
        {
            return new FreeSpinNoWinLineWildsAction(GameEnvironment.ReelEngine, response.ViewReels,
                response.WinLines, GameEnvironment.LineModel, GameEnvironment.LineRenderObject,
                GameEnvironment.GameConfig.GiftSpinConfig, GameEnvironment.FreeSpinSoundModel.GetWinSound(), FsSound,
                String.Empty, Params.WildIcons, PlayedNonWilds);
        }

        public void InitData(Dictionary<string, object> data)
        {
            // A dictionary with one entry or none is ignored, so data holding only the
            // PlayedNonWilds key adds nothing.
            if (data == null || data.Count <= 1)
                return;

            // Each qualifying call appends one converted value; repeated calls keep adding, and
            // nothing clears the list.
            if (data.ContainsKey("PlayedNonWilds"))
                PlayedNonWilds.Add(Convert.ToInt32(data["PlayedNonWilds"]));
        }
    }
}
