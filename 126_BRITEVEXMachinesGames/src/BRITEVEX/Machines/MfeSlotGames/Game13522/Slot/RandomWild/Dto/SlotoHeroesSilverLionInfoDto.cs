/*
 * Holds one random wild placement: its game field, reel and line, the icon id drawn there by the
 * replace step, and the key of the overlay asset shown over it.
 */
namespace BRITEVEX.Machines.MfeSlotGames.Game13522.Slot.RandomWild.Dto
{
    public class SlotoHeroesSilverLionInfoDto
    {
        public readonly int GameFieldIndex;
        public readonly int ReelIndex;
        public readonly int LineIndex;
        public readonly int ToIcon;
        public readonly string AssetKey;

        public SlotoHeroesSilverLionInfoDto(int gameFieldIndex, int reelIndex, int lineIndex, int toIcon, string assetKey)
        {
            GameFieldIndex = gameFieldIndex;
            ReelIndex = reelIndex;
            LineIndex = lineIndex;
            ToIcon = toIcon;
            AssetKey = assetKey;
        }
    }
}
