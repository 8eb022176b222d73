/*
 * IDto data holder grouping a character's string fields, its customization entries and a
 * nonFlippable flag.
 */
namespace BRITEVEX.Stories.Dto.Asset
{
    public class CutSceneCharacterDto : SF.Common.Dto.IDto
    {
        public string id;
        public string name;
        public string image;
        public string namePlateImage;
        public string resourceTag;
        public string resourceVersion;

        public CutSceneCharacterCustomizationDto[] customizationStates;

        public bool nonFlippable;
    }
}
