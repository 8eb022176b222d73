/*
 * Carries the border sequence for both the model and the view. Data holds rows of direction and
 * icon pairs, and each row is animated with growing delays. NewIcons and IsFirstSpin default to
 * false, and when both are false StartBorderAnimation builds nothing.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation.Helpers;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation
{
    public class CrackItAnimationDto : IFeatureModelDto, IFeatureViewDto
    {
        public List<List<KeyValuePair<MatrixDirection, IconLocation>>> Data;
        public readonly bool NewIcons;
        public readonly bool IsFirstSpin;

        public CrackItAnimationDto(List<List<KeyValuePair<MatrixDirection, IconLocation>>> data, bool newIcons = false, bool isFirstSpin = false)
        {
            Data = data;
            NewIcons = newIcons;
            IsFirstSpin = isFirstSpin;
        }
    }
}
