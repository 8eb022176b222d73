namespace BonusGame.Api.Model.Dto.V2
{
    /// <summary>
    /// The service's answer to a pick (second version): its round, whether the game is over and the items picked so far. Games
    /// extend it with their own fields.
    /// </summary>
    public class BonusGameApiPlayV2Dto
    {
        public int roundId;
        public bool gameOver;
        public int[] selectedItemIds;
    }
}
