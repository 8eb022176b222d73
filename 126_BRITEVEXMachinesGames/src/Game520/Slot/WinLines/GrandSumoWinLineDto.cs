/*
 * Extends the win-line DTO with the expanding wilds that lie on winning lines, so the data builder
 * can pass them to the win-lines action source along with the standard animation and sound data.
 */
namespace BRITEVEX.Machines.Games.Game520.Slot.WinLines
{
    #region Using directives
    using System.Collections.Generic;

    using Machines.Slots.Games.Common.Features.Dto.WinLines;
    using Machines.Slots.Games.Common.Features.ExpandingWild.Dtos;

    using global::ReelsEngine;

    using global::ReelsEngine.BaseGame;

	#endregion

	public class GrandSumoWinLineDto : WinLineDto
    {
        /// <summary>
        /// May be empty, in which case the action source falls back to the base animation.
        /// </summary>
        public readonly List<ExpandingWildDto> ExpandingIndexes;

		public GrandSumoWinLineDto(List<ExpandingWildDto> expandingIndexes, AnimationLinesDataItem animationAllLinesDataItem, IReadOnlyList<AnimationLinesDataItem> animationFramedLinesDataItems, string animationName, LineConfigInfo lineConfigInfo, IReelSoundModel reelSoundModel) : base(animationAllLinesDataItem, animationFramedLinesDataItems, animationName, lineConfigInfo, reelSoundModel)
        {
			ExpandingIndexes = expandingIndexes;
        }
    }
}
