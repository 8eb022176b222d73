using global::BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    /// <summary>
    /// A board card from the bonus game server's item: its id and its info (picked or not, the feature it shows, a free
    /// or a paid pick), read as the elevator game's item builder reads the same items.
    /// </summary>
    public class PuzzleGameItemBuilder : IPuzzleGameItemBuilder
    {
        private const string FreePickItemKind = "freePickItem";
        private const string PaidPickItemKind = "paidPickItem";

        public PuzzleGameItem Build(ItemDto itemDto)
        {
            var info = JsonConvert.DeserializeAnonymousType(itemDto.info.ToString(),
                new { selected = false, feature = -1, characteristic = string.Empty });
            return new PuzzleGameItem(itemDto.itemId, new PuzzleGameItemInfo(info.selected, info.feature, ToItemKind(info.characteristic)));
        }

        private static PuzzleGameItemKind ToItemKind(string itemKind)
        {
            switch (itemKind)
            {
                case FreePickItemKind:
                    return PuzzleGameItemKind.Free;
                case PaidPickItemKind:
                    return PuzzleGameItemKind.Paid;
                default:
                    return PuzzleGameItemKind.Undefined;
            }
        }
    }
}
