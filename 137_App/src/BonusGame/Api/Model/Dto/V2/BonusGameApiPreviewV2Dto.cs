namespace BonusGame.Api.Model.Dto.V2
{
    /// <summary>
    /// A bonus game's state before a pick (second version of the service): its round (above 0 when a round is under
    /// way) and the items already picked. Games extend it with their own fields.
    /// </summary>
    public class BonusGameApiPreviewV2Dto
    {
        public int roundId;
        public int[] selectedItemIds;
    }
}
