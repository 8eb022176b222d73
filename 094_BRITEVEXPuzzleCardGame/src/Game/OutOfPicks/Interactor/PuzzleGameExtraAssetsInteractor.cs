/*
 * Exposes the extra-assets URL by passing the call straight through to the mutable storage given
 * in the constructor; it keeps no state of its own.
 */
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Storage;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor;

internal class PuzzleGameExtraAssetsInteractor : IPuzzleGameExtraAssetsInteractor
{
    private readonly IPuzzleExtraAssetsStorageMutable _storage;

    public PuzzleGameExtraAssetsInteractor(IPuzzleExtraAssetsStorageMutable storage)
    {
        _storage = storage;
    }

    public string GetAssetUrl()
    {
        return _storage.GetAssetUrl();
    }
}
