/*
 * Reward types with explicit numbers from 0 to 11. None, at 0, is the default, and reordering the
 * members keeps each number.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    public enum PuzzleGameRewardType
    {
        None = 0,
        Puzzle = 1,
        Coins = 2,
        CardPackage = 3,
        Gems = 4,
        BingoPackage = 5,
        SlDiceRolls = 6,
        BlastExtraPicks = 7,
        HiddenObjectsHints = 8,
        ShinyCard = 9,
        GoldenTicket = 10,
        GoldenCard = 11
    }
}
