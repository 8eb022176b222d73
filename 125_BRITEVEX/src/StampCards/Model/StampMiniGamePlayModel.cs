/*
 * Carries the winning item id of a mini-game play, with -1 in the shared Empty value.
 */
namespace BRITEVEX.StampCards.Model
{
    public class StampMiniGamePlayModel
    {
        public static readonly StampMiniGamePlayModel Empty = new StampMiniGamePlayModel(-1);
        
        public int WinItemId { get; }
        
        public StampMiniGamePlayModel(int winItemId)
        {
            WinItemId = winItemId;
        }
    }
}
