/*
 * Maps an album id to the asset key string for that album.
 */
namespace BRITEVEX.ShinyChallenge.Common.Interactor
{
    public interface IShinyChallengeAssetsKeysProvider
    {
        string GetAssetKey(int albumId);
    }
}
