/*
 * Customization description that holds the array of characters available to the panel.
 */
using SF.Common.Dto;

namespace BRITEVEX.StoriesMissions.Dto.Assets
{
    public class PanelCustomizationDto : IDto
    {
        public PanelCharacterDto[] characters;
    }
}
