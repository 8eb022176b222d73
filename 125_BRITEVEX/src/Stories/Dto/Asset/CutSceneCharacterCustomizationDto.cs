/*
 * Plain IDto data holder with an id, a type string and an array of string values.
 */
namespace BRITEVEX.Stories.Dto.Asset
{
    public class CutSceneCharacterCustomizationDto : SF.Common.Dto.IDto
    {
        public string id;
        public string[] values;
        /// <summary>Type of customization</summary>
        public string type;
    }
}
