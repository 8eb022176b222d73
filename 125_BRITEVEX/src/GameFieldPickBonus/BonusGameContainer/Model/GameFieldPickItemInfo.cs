/*
 * Spin count and golden icon ids for one item, keyed by the item id from the server response.
 */
using System.Collections.Generic;

namespace BRITEVEX.GameFieldPickBonus.BonusGameContainer.Model
{
    public class GameFieldPickItemInfo
    {
        /// <summary>
        /// The item id as sent by the server, not a position; the data builder adds one to it for
        /// the reward dto.
        /// </summary>
        public readonly int ItemId;
        public readonly int FreeSpinsCount;
        public readonly IReadOnlyList<int> GoldenIconIds;

        public GameFieldPickItemInfo(int freeSpinsCount, IReadOnlyList<int> goldenIconIds, int itemId)
        {
            FreeSpinsCount = freeSpinsCount;
            GoldenIconIds = goldenIconIds;
            ItemId = itemId;
        }
    }
}
