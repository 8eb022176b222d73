/*
 * Holds the filtered rapid fire icons. The action source uses each icon's list position to name
 * its overlay, pin and progress nodes.
 */
namespace BRITEVEX.Machines.Games.Game474.RapidFireIconNumbers
{
    using System.Collections.Generic;

    using Slots.Games.Common.Features.Dto;
    using Slots.Games.Common.Features.Dto.Icons;

    public class RapidFireIconNumbersDto : IFeatureModelDto, IFeatureViewDto
    {
        /// <summary>
        /// The order of this list decides the draw id offset and the node index given to each icon.
        /// </summary>
        public readonly List<ReelLinePositionIconInfo> Icons;

        public RapidFireIconNumbersDto(List<ReelLinePositionIconInfo> icons)
        {
            this.Icons = icons;
        }
    }
}
