/*
 * Internal interface with one method that returns an asset URL as a string.
 */
namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor
{
    internal interface IPuzzleGameExtraAssetsInteractor
    {
        string GetAssetUrl();
    }
}
