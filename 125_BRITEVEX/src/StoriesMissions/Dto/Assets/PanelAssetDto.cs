/*
 * Panel asset description: an array of lines, each one described by PanelLineDto.
 */
using SF.Common.Dto;

namespace BRITEVEX.StoriesMissions.Dto.Assets
{
    public class PanelAssetDto : IDto
    {
        public PanelLineDto[] lines;
    }
}
