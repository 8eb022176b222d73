/*
 * Asset tag constant. As a const, its value is copied into every assembly that uses it.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Loading.Interactor
{
    internal static class PuzzleGameAssetsTags
    {
        public const string PuzzleGameTag = "puzzle_game";
    }
}
