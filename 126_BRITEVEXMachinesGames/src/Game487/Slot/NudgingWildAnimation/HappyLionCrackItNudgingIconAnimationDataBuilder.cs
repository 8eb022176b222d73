/*
 * Reports which reels the current view shows fully covered by a given icon. For every configured
 * icon and each of its reels, the longest stacked sequence of that icon is found. A reel counts
 * when that sequence is valid and as long as the reel's visible cells. The result DTO also serves
 * as the view DTO.
 */
using System.Linq;
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game487.Slot.NudgingWildAnimation.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelSegmentation;

namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWildAnimation
{
	public class HappyLionCrackItNudgingIconAnimationDataBuilder : FeatureDataBuilderBase
	{
		private readonly ReelsIconInfo[] _reelsIconInfo;

		public HappyLionCrackItNudgingIconAnimationDataBuilder(ReelsIconInfo[] iconIndexes)
		{
			_reelsIconInfo = iconIndexes;
		}

		public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
		{
			var tapes = featureContext.GetCurrentViewReels();

			var isExpansion = false;
			var expansionReels = new List<int>();
			foreach (var iconSearchInfo in _reelsIconInfo)
			{
				foreach (var reelIndex in iconSearchInfo.ReelIndexes)
				{
					var segmentDescription = SegmentExaminator.FindMaxStackedSequence(tapes[reelIndex].ToList(), iconSearchInfo.IconIndex);
					// A partial stack, such as two of three cells, does not count. isExpansion
					// becomes true as soon as any reel qualifies.
					if (segmentDescription.IsValid && segmentDescription.Length == tapes[reelIndex].Count)
					{
						isExpansion = true;
						expansionReels.Add(reelIndex);
					}
				}
			}

			return new HappyLionCrackItNudgingWildAnimDto(isExpansion, expansionReels);
		}

		/// <summary>
		/// Returns the same object as the model DTO.
		/// </summary>
		public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
		{
			return (IFeatureViewDto)featureModelDto;
		}
	}

}
