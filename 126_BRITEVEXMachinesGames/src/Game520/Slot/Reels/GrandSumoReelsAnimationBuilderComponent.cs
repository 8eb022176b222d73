/*
 * Builds the start and stop animations for several engines' reels, limited to the engines the
 * holder component marks active in the latest response. Within an engine, only reels flagged
 * ShouldStart or ShouldStop are animated. Start animations for all active engines run in parallel.
 * Stop animations run as a series of groups: the engines in a group stop in parallel, each delayed
 * by an amount that grows with its position in the group, and a pause may follow each group. When
 * no stop order is set, a single group built from the active engine indexes is used.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using System.Collections.Generic;
using Linq.Extras;
using EventBus;

namespace BRITEVEX.Machines.Games.Game520.Slot.Reels
{
	public class GrandSumoReelsAnimationBuilderComponent : ReelsAnimationBuilderComponent
	{
		readonly MultiEngineResponseHolderComponent _multiEngineResponseHolderComponent;
		/// <summary>
		/// Read by BuildReelsStopAnimation; when it is null or empty, the order is derived from the
		/// active engines instead.
		/// </summary>
		SeriesStopOrderGameFieldsDto[] _stopOrderGameFields;

		public GrandSumoReelsAnimationBuilderComponent(
			ReelsActionSourceComponent reelsActionSourceComponent, MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, IEventBusService eventBusService)
			: base(reelsActionSourceComponent)
		{
			_multiEngineResponseHolderComponent = multiEngineResponseHolderComponent;
		}

		protected override bool ShouldBuildStartAnimationsForReel(EngineReelsStartAnimationDto engineReelsStartAnimationDto, ReelStartAnimationInfo previousReelStartAnimationInfo, ReelStartAnimationInfo currentReelStartAnimationInfo, ReelStartAnimationInfo nextReelStartAnimationInfo)
		{
			// Only reels flagged ShouldStart get a start animation; neighbouring reels do not
			// affect the decision.
			return currentReelStartAnimationInfo.Reel.ShouldStart;
		}

		protected override bool ShouldBuildStopAnimationsForReel(EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo previousReelStopAnimationInfo, ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo)
		{
			return currentReelStopAnimationInfo.Reel.ShouldStop;
		}

		public override AbstractIntervalAction BuildReelsStartAnimation(ReelsStartAnimationDto reelsStartAnimationDto)
		{
			var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
			for(var index=0; index < _multiEngineResponseHolderComponent.ActiveEnginesFromResponse.Length; index++)
			{
				if(_multiEngineResponseHolderComponent.ActiveEnginesFromResponse[index])
				{
					actionBuilder.Add(BuildEngineStartAnimation(reelsStartAnimationDto.GetEngineReelsStartAnimationDto(index)));
				}
			}
			return actionBuilder.Build();
		}

		/// <summary>
		/// Collects the indexes of true entries into one group. For example, [true, false, true]
		/// gives a single group with indexes 0 and 2, and 0 and 0 as its other two constructor
		/// values.
		/// </summary>
		public SeriesStopOrderGameFieldsDto[] GetOrderConfigByActivesEngine(bool[] activeEnginesFromResponse)
		{
			List<int> indexes = new List<int>();
			for(var index=0; index < activeEnginesFromResponse.Length; index++)
			{
				if(activeEnginesFromResponse[index])
				{
					indexes.Add(index);
				}
			}
			var seriesStopOrderGameFieldDto = new SeriesStopOrderGameFieldsDto(0, 0, indexes.ToArray());
			return new SeriesStopOrderGameFieldsDto[]{seriesStopOrderGameFieldDto};
		}

		public override AbstractIntervalAction BuildReelsStopAnimation(ReelsStopAnimationDto reelsStopAnimationDto)
		{
			var stopOrderGameFields = _stopOrderGameFields.IsNullOrEmpty() ? GetOrderConfigByActivesEngine(_multiEngineResponseHolderComponent.ActiveEnginesFromResponse) : _stopOrderGameFields;
			var builder = SeriesActionBuilder.CreateActionBuilder();

			foreach(SeriesStopOrderGameFieldsDto seriesStopOrderGameFieldsDto in stopOrderGameFields)
			{
				var hasAnimation = false;
				var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
				// Scans every engine index and keeps those the group contains; an engine in the
				// group that is inactive in the response adds nothing.
				for(var index = 0; index < _multiEngineResponseHolderComponent.ActiveEnginesFromResponse.Length; index++)
				{
					if(seriesStopOrderGameFieldsDto.Contains(index))
					{
						// The position in the group sets the stagger. With
						// delayParallelGamefieldStop 100, the engine at position 0 stops at once
						// and the one at position 2 waits 200.
						var parallelDelayIndex = seriesStopOrderGameFieldsDto.IndexOf(index);
						if(_multiEngineResponseHolderComponent.ActiveEnginesFromResponse[seriesStopOrderGameFieldsDto.parallelOrderIndexes[parallelDelayIndex]])
						{
							hasAnimation = true;
							actionBuilder.Add(GetEngineReelsStopAnimation(reelsStopAnimationDto.GetEngineReelsStopAnimationDto(seriesStopOrderGameFieldsDto.parallelOrderIndexes[parallelDelayIndex]), seriesStopOrderGameFieldsDto.delayParallelGamefieldStop * parallelDelayIndex));
						}
					}
				}

				builder.AppendBuilder(actionBuilder);
				// The pause after a group is added only when that group produced a stop animation
				// and the delay is positive, so a group with no active engines adds no wait.
				if(hasAnimation && seriesStopOrderGameFieldsDto.delayGamefieldStop > 0)
				{
					hasAnimation = false;
					builder.Add(new DelayAction(seriesStopOrderGameFieldsDto.delayGamefieldStop));
				}
			}
			return builder.Build();
		}

		AbstractIntervalAction GetEngineReelsStopAnimation(EngineReelsStopAnimationDto engineReelsStopAnimationDto, int parallelDelay)
		{
			var engineReelsStopAnimation = BuildEngineReelsStopAnimation(engineReelsStopAnimationDto);
			// A zero or negative delay returns the stop animation unwrapped instead of prefixed by
			// a DelayAction.
			if(parallelDelay > 0)
			{
				var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
				actionBuilder.Add(new DelayAction(parallelDelay));
				actionBuilder.Add(engineReelsStopAnimation);
				return actionBuilder.Build();
			}
			return engineReelsStopAnimation;
		}
	}
}
