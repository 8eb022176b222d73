/*
 * Turns a spin response into the nudging wild DTO. For each configured reel it takes a copy of the
 * view reels and writes icon 3 into cells where a SWAP_ICONS trigger moved an icon 3 and an
 * ICON_REPLACEMENT trigger keeps icon 3. It then classifies the reel's longest stack of its
 * nudging icon into a nudge state and an animation index. Afterwards it collects the
 * ICON_REPLACEMENT cells of the wild id that lie on the allowed lines as the cells to animate, and
 * it flags whether any winning combination contains icon 3. The model DTO is returned unchanged as
 * the view DTO.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Games.Game487.Slot.NudgingWild.Dto;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NudgingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelSegmentation;

namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWild
{
	public class HappyLionCrakItNudgingWildFeatureDataBuilder : FeatureDataBuilderBase
	{
		private readonly ReelIconInfo[] _wildIconsPerReel;
		private readonly INudgingViewReelProvider _nudgingViewReelProvider;
		private readonly int _wildIconId;

		public HappyLionCrakItNudgingWildFeatureDataBuilder(int wildIconId, ReelIconInfo[] iconIndexes, INudgingViewReelProvider nudgingViewReelProvider = null)
		{
			_wildIconsPerReel = iconIndexes;
			_nudgingViewReelProvider = nudgingViewReelProvider;
			_wildIconId = wildIconId;
		}

		public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
		{
			var combinations = featureContext.CurrentResponse.Combination.GetAll().Select(c => (CombinationInfo)c).ToArray();

			//hack: false positive NW detection if wild on 2 reels for ways
			var wildsInWinWays = false;
			// The loop stops at the first combination that lists icon 3.
			foreach (var c in combinations)
			{
				if (c.Icons.Where(icon => icon.IconId == 3).Any())
				{
					wildsInWinWays = true;
					break;
				}
			}

			// Without a provider, the current view reels are used directly.
			var viewReels = _nudgingViewReelProvider == null
				? featureContext.GetCurrentViewReels()
				: _nudgingViewReelProvider.GetViewReels(featureContext);

			var reelInfos = new NudgingWildReelInfo[_wildIconsPerReel.Length];
			var expandingIcons = new List<ReelLinePositionIconInfo>();

			var expandingStarted = false;
			var expandingFinished = true;
			for (var i = 0; i < _wildIconsPerReel.Length; i++)
			{
				var reelIndex = _wildIconsPerReel[i].ReelIndex;
				var nudgingIconId = _wildIconsPerReel[i].IconId;

				var iconReplacementInfo = featureContext.CurrentResponse.FeaturesTrigger
					.ByTriggerType("ICON_REPLACEMENT")
					.GetChangeIconValues()
					.Where(icon => icon.fromIcon == 3 && icon.toIcon == 3)
					.Select(icon => icon.position)
					.ToList();
				var swapIconsInfo = featureContext.CurrentResponse.FeaturesTrigger
					.ByTriggerType("SWAP_ICONS")
					.GetSwapIconValues().Where(icon => icon.fromIcon == 3)
					.ToList();

				//удаляем из тейпов иконки - кандидаты на замену
				var clearTapes = ReelsProbe.CopyReels(viewReels);
				// Only swaps whose target position is also a 3-to-3 replacement position are
				// written into the copy.
				foreach (var swInfo in swapIconsInfo.Where(item => iconReplacementInfo.Contains(item.toPosition)))
				{
					// Positions count row by row. For example, with 5 columns, position 7 is reel
					// 2, row 1.
					var reelPos = swInfo.toPosition % HappyLionCrackItConstants.SlotParams.SlotColumns;
					var posOnReel = swInfo.toPosition / HappyLionCrackItConstants.SlotParams.SlotColumns;
					clearTapes[reelPos][posOnReel] = 3;
				}

				var reel = clearTapes[reelIndex];

				var reelInfo = GetReelNudgingType(reel, nudgingIconId);
				// expandingStarted becomes true if any reel has a state other than None.
				// expandingFinished stays true only if every reel does, and it is true when no
				// reels are configured.
				expandingStarted = expandingStarted || reelInfo.NudgingState != NudgingState.None;
				expandingFinished = expandingFinished && reelInfo.NudgingState != NudgingState.None;

				reelInfos[i] = new NudgingWildReelInfo(reelIndex, nudgingIconId, reelInfo);
			}

			// Unlike the loop above, this reads only the ICON_REPLACEMENT trigger at index 0 from
			// the current features triggers, and it compares against _wildIconId.
			var iconsWithReplace = featureContext.GetCurrentFeaturesTriggers()
					.ByTrigger("ICON_REPLACEMENT", 0)
					.ToArrayOrSelf()
					.GetChangeIconValues()
					.Where(info => info.fromIcon == _wildIconId && info.toIcon == _wildIconId)
					.ToArrayOrSelf();

			foreach (var expandingIconInfo in iconsWithReplace)
			{
				// First throws InvalidOperationException if the response has no icon at the
				// replacement position.
				var expandingIcon = featureContext.CurrentResponse.Icons.ByPositions(expandingIconInfo.position).First();
				// Cells on other lines are dropped, so they get no animation.
				if (HappyLionCrackItConstants.NudgingWildLineIndexes.Contains(expandingIcon.LineIndex))
				{
					var iconFromReel = new ReelLinePositionIconInfo(
						expandingIcon.ReelIndex,
						expandingIcon.LineIndex,
						expandingIcon.Position,
						expandingIconInfo.fromIcon, 0
						);
					expandingIcons.Add(iconFromReel);
				}
			}

			return new HappyLionCrackItNudgingWildFeatureDto(reelInfos, expandingStarted, expandingFinished, expandingIcons, wildsInWinWays);
		}

		/// <summary>
		/// Returns the same object as the model DTO, so both views share one instance.
		/// </summary>
		public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
		{
			return (IFeatureViewDto)featureModelDto;
		}

		/// <summary>
		/// The direction comes from where the longest stack of iconIndex sits: NudgingUp at Start
		/// and NudgingDown otherwise. NudgingAnimIndex is the stack length minus one. A stack that
		/// fills all SlotRows without IsReelExpanding gives NudgingExpanded, and anything else
		/// gives None; both keep index -1. Example: an expanding segment of length 3 located at
		/// Start gives NudgingUp with index 2.
		/// </summary>
		private ReelAnimDataContainer GetReelNudgingType(IReadOnlyList<int> tape, int iconIndex)
		{
			var result = NudgingState.None;
			var nudgingDirectionAnimIndex = -1;

			//Находим максимальную последовательность с учетом сдвигов видимой части ролика
			var segmentDescription = SegmentExaminator.FindMaxStackedSequence(tape.ToList(), iconIndex);
			if (segmentDescription.IsReelExpanding(tape.Count))
			{
				result = segmentDescription.Location == SegmentLocation.Start ? NudgingState.NudgingUp : NudgingState.NudgingDown;
				nudgingDirectionAnimIndex = segmentDescription.Length - 1;
			}
			else if (segmentDescription.Length == HappyLionCrackItConstants.SlotParams.SlotRows)
			{
				result = NudgingState.NudgingExpanded;
			}

			return new ReelAnimDataContainer(result, nudgingDirectionAnimIndex);
		}
	}
}
