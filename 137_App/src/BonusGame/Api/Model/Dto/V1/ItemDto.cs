namespace BonusGame.Api.Model.Dto.V1
{
    /// <summary>
    /// One item of a bonus game (a box, a card, a wheel sector) and its own info.
    /// </summary>
    public class ItemDto
    {
        public int itemId;
        public object info;
    }
}
