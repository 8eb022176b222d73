/*
 * One character image entry, which pairs a key with an image string.
 */
using SF.Common.Dto;

namespace BRITEVEX.StoriesMissions.Dto.Assets
{
    public class PanelCharacterImagesDto : IDto
    {
        public string key;
        public string image;
    }
}
