namespace BonusGame.Api.Model.Dto.V1
{
    /// <summary>
    /// A bonus game's state as the bonus game service shows it before a pick: the game's own info (its round and
    /// picks), its items and the item combinations that pay.
    /// </summary>
    public class BonusGameApiPreviewDto
    {
        public object info;
        public ItemDto[] items;
        public CombinationDto[] combinations;
    }
}
