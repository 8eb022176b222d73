/*
 * Supplies the scatter-related reel animations as data-driven series of feature animations. On
 * initialization it sets a lazily built win line animation on the stop-to-scatter and
 * stop-to-begin-free-spin transitions. When a slot state init event arrives, it registers a
 * "MakeRequestToStopScatter" transition animation under "default". That animation runs the
 * before-stop feature animation, the reel stop, the spin sound stop and the after-stop feature
 * animation. The win line sequence always wraps its content in before and after win line
 * animations, and adds the general win line part only when the "Win Lines" feature is available.
 */
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.ArtManipulation.CommonActions;
using ReelsEngine;
using static ReelsEngine.BaseGame.ActionPlans;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    public class DataDrivenScatterAnimationComponent : DataDrivenAnimationComponentBase
	{
		public DataDrivenScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent visual = null)
			: base(machinesEventAggregator, reelsAnimationBuilderComponent, visual)
		{
		}

		#region override
		protected override void OnInitialize()
		{
			var state = GameEnvironment.GameStateMachine;

			// Both transitions share one builder, so the two paths play the same win line
			// sequence.
			state.StopToScatter.SetLazyAnimation(BuildScatterLineAnimation);
			state.StopToBeginFreeSpin.SetLazyAnimation(BuildScatterLineAnimation);
		}
		#endregion

		#region method
		protected virtual AbstractIntervalAction BuildMakeRequesToStopScatter(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			// Steps run strictly in order, so the after-stop feature animation starts only when
			// the reel stop and the sound stop are done.
			var serie = new SeriesAction(
				GetFeatureAnimationBeforeReelsStop(),
				ReelsAnimationBuilderComponent.BuildReelsStopAnimation(ReelsStopAnimationDto),
				StopStartSpinSound(GetRegularSoundModel()),
				GetFeatureAnimationAfterReelsStop()
			);

			return serie;
		}

		protected virtual AbstractIntervalAction BuildScatterLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			var featureInfo = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");
			var result = new List<AbstractIntervalAction>();

			result.Add(GetFeatureAnimationBeforeWinLines());

			// When "Win Lines" is unavailable, only the outer before and after win line animations
			// remain.
			if(featureInfo.IsAvailable)
			{
				result.Add(GetFeatureAnimationBeforeGeneralWinLines());
				result.Add
				(
					new ParallelInterval(
						PushEmotionSound(currentResponse.WinAmount),
						GetFeatureAnimationDuringGeneralWinLines(),
						GetWinLineFeatureAnimation(currentResponse)
					)
				);
				result.Add(GetFeatureAnimationAfterGeneralWinLines());
			}

			result.Add(GetFeatureAnimationAfterWinLines());

			return SeriesActionBuilder
				.CreateActionBuilder()
				.Build(result);
		}

		protected virtual AbstractIntervalAction GetWinLineFeatureAnimation(SpinResponseEx currentResponse)
		{
			// General win lines, special icon win lines and clearing play one after another, in
			// that order.
			return new SeriesAction(
				FeaturesEventDto.GetAnimationById("Win Lines", "General win lines Set"),
				FeaturesEventDto.GetAnimationById("Win Lines", "Special icons win line animation Set"),
				FeaturesEventDto.GetAnimationById("Win Lines", "Clear win lines Set")
			);
		}

		protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent @event)
		{
			if(@event is SlotStateInitEvent)
			{
				OnSlotStateInitEvent();
				// The init event is handled here and returns false without being passed to the
				// base handler.
				return false;
			}

			return base.HandleEvent(@event);
		}

		private void OnSlotStateInitEvent()
		{
			GameEnvironment.SlotEventDispatcher.Dispatch
			(
				new RegisterTransitionAnimationEvent(
					"MakeRequestToStopScatter",
					"default",
					() => BuildMakeRequesToStopScatter(CurrentResponse, PreviousResponse)
				)
			);
		}
		#endregion
	}
}
