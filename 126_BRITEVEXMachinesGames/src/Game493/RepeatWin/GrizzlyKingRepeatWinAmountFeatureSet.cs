/*
 * Assembles the detector and the data builder for the repeat-win-amount feature. Each has one
 * entry per reel engine, keyed by engine index 0 through ReelEngineCount - 1, and each is wrapped
 * in its multi-engine counterpart.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash;

namespace BRITEVEX.Machines.Games.Game493.RepeatWin
{
	public class GrizzlyKingRepeatWinAmountFeatureSet : FastCashRepeatWinAmountFeatureSet
	{
		public GrizzlyKingRepeatWinAmountFeatureSet(int reelEngineCount, int[] repeatWinAmountIconIndexes, params int[] iconIndexes)
			: base(reelEngineCount, repeatWinAmountIconIndexes, iconIndexes)
		{
		}

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			var detectorByEngines = new Dictionary<int, FeatureDetectorBase>();

			for (var i = 0; i < ReelEngineCount; i++)
			{
				// An engine detects the feature only when both the icon index detector and
				// GrizzlyKingRepeatWinFeatureDetector agree (ConditionMode.And).
				detectorByEngines.Add(i, new CompositeFeatureDetector(
					new FeatureDetectorBase[]
					{
						new ReelsIconIndexFeatureDetector(IconIndexes),
						new GrizzlyKingRepeatWinFeatureDetector()
					},
					ConditionMode.And));
			}

			return new MultiEngineFeatureDetector(detectorByEngines);
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			var storyDataBuildersByEngines = new Dictionary<int, FeatureDataBuilderBase>();

			for (var reelEngineId = 0; reelEngineId < ReelEngineCount; reelEngineId++)
			{
				// Each builder gets its own engine index as its first constructor argument.
				storyDataBuildersByEngines.Add(
					reelEngineId,
					new GrizzlyKingFastCashRepeatWinAmountFeatureDataBuilder(reelEngineId, RepeatWinAmountIconIndexes, IconIndexes));
			}

			// The per-engine builders are combined into one builder typed for
			// FastCashFeatureModelDto.
			return new MultiEngineFeatureDataBuilder<FastCashFeatureModelDto>(storyDataBuildersByEngines);
		}
	}
}
