/*
 * Holds one replacement group: the located icons to change and the single icon id that all of them
 * become.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Dtos
{
    public class IconReplacementDto
    {
        public IReadOnlyList<ReelLinePositionIconInfo> SourceIcons { get; }
        public int TargetIconsId { get; }

        public IconReplacementDto(IReadOnlyList<ReelLinePositionIconInfo> sourceIcons, int targetIconsId)
        {
            SourceIcons = sourceIcons;
            TargetIconsId = targetIconsId;
        }
    }
}
