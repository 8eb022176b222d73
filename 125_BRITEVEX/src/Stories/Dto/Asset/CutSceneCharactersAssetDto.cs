/*
 * IDto wrapper that holds only an array of cut-scene character entries.
 */
namespace BRITEVEX.Stories.Dto.Asset
{
    public class CutSceneCharactersAssetDto : SF.Common.Dto.IDto
    {
        public CutSceneCharacterDto[] characters;
    }
}
