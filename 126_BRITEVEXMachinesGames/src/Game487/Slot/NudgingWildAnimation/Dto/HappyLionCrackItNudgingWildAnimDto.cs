/*
 * Carries nudging-wild animation data as both model and view DTO: whether the full-stack animation
 * should play, and the indices of the reels that get a nudging animation. The list is stored by
 * reference.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;

namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWildAnimation.Dto
{
    public class HappyLionCrackItNudgingWildAnimDto : IFeatureModelDto,
        IFeatureViewDto
    {
        public readonly bool IsFullStackAnimValid;
        public readonly List<int> ReelsWithNudginAnim;

        public HappyLionCrackItNudgingWildAnimDto(bool isFullStackAnimValid, List<int> reelsWithNudginAnim)
        {
            IsFullStackAnimValid = isFullStackAnimValid;
            ReelsWithNudginAnim = reelsWithNudginAnim;
        }
    }
}
