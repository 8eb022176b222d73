/*
 * Holds a mini-game's items, winning item id and game type, and reports the largest coin prize any
 * item offers.
 */
using System.Linq;
using Linq.Extras;

namespace BRITEVEX.StampCards.Model
{
    public class StampMiniGameModel
    {
        public static readonly StampMiniGameModel Empty = new StampMiniGameModel(new StampMiniGameItemModel[0], -1, StampMiniGameType.Unknown);
        
        public StampMiniGameItemModel[] Items { get; }
        public int WinItemId { get; }
        public StampMiniGameType GameType { get; }

        public StampMiniGameModel(StampMiniGameItemModel[] items, int winItemId, StampMiniGameType gameType)
        {
            Items = items;
            WinItemId = winItemId;
            GameType = gameType;
        }

        public long GetMaxCoinsPrize()
        {
            if(Items == null || Items.IsNullOrEmpty())
                return 0;

            // Takes the largest item coin amount and cuts off its fraction, so 12.7 becomes 12.
            // The check above keeps Max from running on an empty sequence.
            return (long) Items.Select(item => item.GetCoinsRewardAmount()).Max();
        }
    }
}
