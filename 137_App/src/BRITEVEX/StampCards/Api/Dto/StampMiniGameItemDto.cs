namespace BRITEVEX.StampCards.Api.Dto
{
    /// <summary>An item of a stamp mini-game: its id, type ("GOLD" or "REGULAR"), sub-type and rewards.</summary>
    public class StampMiniGameItemDto
    {
        public int itemId;
        public string itemType;
        public string subType;
        public StampMiniGameItemRewardDto[] rewards;
    }
}
