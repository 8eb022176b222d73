/*
 * Builds the scatter-win line animation and the anticipating reel-stop action, both with the
 * regular spin config and sound model. After base initialization, it attaches the scatter line
 * animation lazily to the BonusToScatter transition. No action plan builder is passed in that
 * case.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;

namespace BRITEVEX.Machines.Slots.Components.Actions.Animations
{
	internal class ScatterAnimationComponent : Slots.Components.Animations.ScatterAnimationComponent
	{
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Null is passed as the plan builder, which is acceptable because the override below
			// never reads apb.
			GameEnvironment.GameStateMachine.BonusToScatter.SetLazyAnimation(r => BuildScatterLineAnimation(null, r));
		}

		protected override AbstractIntervalAction BuildScatterLineAnimation(BaseActionPlanBuilder apb, SpinResponseEx response)
		{
			return new ScatterLineAction(GameEnvironment.ReelEngine, response.ViewReels, response.WinLines,
											   GameEnvironment.LineModel, GameEnvironment.LineRenderObject,
											   GetRegularSpinConfig(), "repeated", GetRegularSoundModel().GetWinSound(),
											   GetRegularSoundModel().GetStartSpinSound(),
											   this.Params.ScatterIcons);

		}

		/// <summary>
		/// Anticipation is handled by a SlotStopAction carrying the anticipation config and
		/// activator.
		/// </summary>
		protected override AbstractIntervalAction CheckAnticipationsBehavior(BaseActionPlanBuilder apb, SpinResponseEx response)
		{
			return new SlotStopAction(GameEnvironment.ReelEngine, response.ViewReels, GetRegularSpinConfig(),
										GameEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel(),
										GameEnvironment.AnticipatorActivator);
		}
	}
}
