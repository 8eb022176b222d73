/*
 * Sets three lazy transition animations after base initialization, using the action plan builder
 * fetched once and captured, so that builder must already exist. Stopping into a gift runs the
 * builder's anticipation check with the free-spin config and sound model. Both end-of-free-spin
 * transitions play the free-spin animation and then clear the drawn lines.
 */
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Animations;

namespace BRITEVEX.Machines.Slots.Games.Game297.Slot
{
	internal class KingGoldFreespinAnimationComponent : FreespinAnimationComponent
	{
        protected override void OnInitialize()
		{
			base.OnInitialize();

			var stateMachine = GameEnvironment.GameStateMachine;
			var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();

            stateMachine.MakeRequestToStopBeginGift.SetLazyAnimation<MakeRequestToStopBeginGift<SpinResponseEx>>(
				x => apb.CheckAnticipationsBehavior(x.ViewReels, GameEnvironment.GameConfig.AnticipationConfig,
                    GameEnvironment.GameConfig.FreeSpinConfig, GameEnvironment.FreeSpinSoundModel));

            stateMachine.StopToEndFreeSpin.SetLazyAnimation<StopToEndFreeSpin<SpinResponseEx>>(
				result => new SequenceInterval(
					CreateFreeSpinAnimation(apb, result),
					ActionPlans.Line.ClearLines(GameEnvironment.LineRenderObject)));
            stateMachine.StopToEndGiftFreeSpin.SetLazyAnimation<StopToEndGiftFreeSpin<SpinResponseEx>>(
				result => new SequenceInterval(
					CreateFreeSpinAnimation(apb, result),
					ActionPlans.Line.ClearLines(GameEnvironment.LineRenderObject)));
		}
    }
}
