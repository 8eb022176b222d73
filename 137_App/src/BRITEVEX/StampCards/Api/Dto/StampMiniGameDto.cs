using BonusGame.Api.Model.Dto.V2;

namespace BRITEVEX.StampCards.Api.Dto
{
    /// <summary>A stamp card's mini-game: its items and, once played, the id of the item won.</summary>
    public class StampMiniGameDto : BonusGameApiPreviewV2Dto
    {
        public StampMiniGameItemDto[] items;
        public int winItemId = -1;
    }
}
