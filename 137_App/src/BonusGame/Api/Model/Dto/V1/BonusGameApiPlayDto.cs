namespace BonusGame.Api.Model.Dto.V1
{
    /// <summary>
    /// The bonus game service's answer to a pick: the round, the items it selected, the combinations, whether the game
    /// is over, and the game's own info.
    /// </summary>
    public class BonusGameApiPlayDto
    {
        public int roundId;
        public ItemDto[] selectedItems;
        public CombinationDto[] combinations;
        public bool gameOver;
        public object info;
    }
}
