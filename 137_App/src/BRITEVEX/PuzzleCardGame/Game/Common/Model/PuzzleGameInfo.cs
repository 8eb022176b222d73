namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    /// <summary>
    /// The game's round and the picks and extra-pick purchases the player has left.
    /// </summary>
    public class PuzzleGameInfo
    {
        public PuzzleGameInfo(int roundId, int picksLeft, int purchasesLeft)
        {
            RoundId = roundId;
            PicksLeft = picksLeft;
            PurchasesLeft = purchasesLeft;
        }

        public int RoundId { get; }
        public int PicksLeft { get; }
        public int PurchasesLeft { get; }
    }
}
