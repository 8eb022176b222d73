/*
 * Swaps icons on one reel engine to the wild multiplier icon. Initialization picks the engine at
 * the configured game field index from the multi-engine context. The "Start Set" reads the
 * fly-icon entries of the current view DTO and changes the draw id at each entry's reel and line
 * position to the multiplier id. All the changes run in parallel, and OnInitialize must run first
 * so that _reelEngine is set.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WildMultiplierFeature
{
	public class WildMultiplierActionSource: FeatureActionSourceBase
	{
		private readonly int _gameFieldIndex;
		private readonly int _wildMultiplierId;

		private ReelEngine _reelEngine;

		public WildMultiplierActionSource(int gameFieldIndex, int wildMultiplierId)
		{
			_gameFieldIndex = gameFieldIndex;
			_wildMultiplierId = wildMultiplierId;
		}

		protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
		{
			var multiEngineInitContext = (MultiEngineFeatureInitializeContext)featureInitializeContext;
			// An index outside the engines list throws here, during initialization rather than
			// during the animation.
			_reelEngine = multiEngineInitContext.ReelEngines[_gameFieldIndex];
		}

		protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
		{
			return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
			{
				{"Start Set", StartSetFunc}
			};
		}

		private AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
		{
			// The cast throws unless the view DTO is a FlyIconModelDto.
			var dto = (FlyIconModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;

			var allShowActions = ParallelActionBuilder.CreateActionBuilder();
			foreach (var flyIconInfo in dto.FlyIconInfos)
			{
				// Every entry is applied to the one engine chosen at initialization; the entry's
				// own game field is not consulted.
				allShowActions.Add(new ChangeReelIconDrawIdAction(_reelEngine, _wildMultiplierId, flyIconInfo.ReelIndex, flyIconInfo.LineIndex, true));
			}

			return allShowActions.Build();
		}
	}
}
