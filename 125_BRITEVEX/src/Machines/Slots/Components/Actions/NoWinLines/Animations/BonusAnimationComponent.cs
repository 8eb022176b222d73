/*
 * Supplies the bonus-win animation for slots that draw no win lines. It builds a
 * BonusNoWinLineAction from the spin response's view reels and win lines, the shared line model
 * and renderer, the regular spin config and win sound, the "repeated" animation name and the
 * configured bonus icons.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Animations;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Actions.NoWinLines.Animations
{
    internal class BonusAnimationComponent : Slots.Components.Actions.Animations.BonusAnimationComponent
    {
        protected override AbstractIntervalAction CreateBonusAnimation(BaseActionPlanBuilder apb, Networking.Model.SpinResponseEx response)
        {
            return new BonusNoWinLineAction(GameEnvironment.ReelEngine, GameEnvironment.SlotEventDispatcher,
                response.ViewReels, response.WinLines, GameEnvironment.LineModel, 
                GameEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated", 
                GetRegularSoundModel().GetWinSound(), Params.BonusIcons);
        }
    }
}
