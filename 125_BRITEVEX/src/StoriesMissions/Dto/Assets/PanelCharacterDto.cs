/*
 * One customizable character: its id, its customization data strings and a set of keyed images.
 */
using SF.Common.Dto;

namespace BRITEVEX.StoriesMissions.Dto.Assets
{
    public class PanelCharacterDto : IDto
    {
        public string characterId;
        public string[] customizationData;
        public PanelCharacterImagesDto[] images;
    }
}
