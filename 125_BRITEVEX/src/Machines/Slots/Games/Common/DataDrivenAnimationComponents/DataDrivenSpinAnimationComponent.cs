/*
 * Sets up the immediate-stop spin animation. Entering the make-request state builds a
 * wait-for-stop action and stores it in a local that both lambdas share. The lazy
 * immediate-stop-to-stop animation later plays that stored action and then the stop reel sound.
 * That sound comes from the free spin sound model on free spins and from the regular model
 * otherwise.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.ArtManipulation.CommonActions;
using ReelsEngine;
using static ReelsEngine.BaseGame.ActionPlans;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
	public class DataDrivenSpinAnimationComponent : DataDrivenAnimationComponentBase
	{
		public DataDrivenSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null)
			: base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
		{
		}

		#region override
		protected override void OnInitialize()
		{
			var state = GameEnvironment.GameStateMachine;

			// The captured local links the two lambdas; the immediate-stop animation is meant to
			// be built after MakeRequest has been entered, or it has no wait action to play.
			AbstractIntervalAction waitForStopAction = null;
			state.MakeRequest.EnterAction = new FuncIntervalAction(() => waitForStopAction = GetWaitForStopAction(), true);

			state.ImmediatelyStopToStop.SetLazyAnimation(() =>
			{
				return new SeriesAction(
						waitForStopAction,
						BuildImmediatelyStopToStopAnimation()
					);
			});
		}
		#endregion

		#region method
		protected virtual AbstractIntervalAction ImmediatelyStopToStopSound(IReelSoundModel soundModel)
		{
			// Only the stop sound for reel index 0 is played, once, for the whole immediate stop.
			return global::ReelsEngine.BaseGame.ActionPlans.Sounds.Play(soundModel.GetStopReelSound(0));
		}

		public virtual AbstractIntervalAction BuildImmediatelyStopToStopAnimation()
		{
			// The sound model is picked from the current response at build time, so free spins and
			// regular spins each get their own stop sound.
			var soundModel = CurrentResponse.Spin.WasFreeSpin
				? GameEnvironment.FreeSpinSoundModel
				: GameEnvironment.RegularSpinSoundModel;

			return ImmediatelyStopToStopSound(soundModel);
		}
		#endregion
	}
}
