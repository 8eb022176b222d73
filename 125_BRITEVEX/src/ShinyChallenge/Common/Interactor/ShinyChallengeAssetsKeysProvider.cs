/*
 * Builds an album's asset key by formatting its id into a fixed template; for example, album 42
 * gives shiny_challenge_42.
 */
using SF.Common.Interactor;

namespace BRITEVEX.ShinyChallenge.Common.Interactor
{
    public class ShinyChallengeAssetsKeysProvider : IShinyChallengeAssetsKeysProvider
    {
        private const string AssetKeyFormat = "shiny_challenge_{0}";

        public string GetAssetKey(int albumId) {
            return string.Format(AssetKeyFormat, albumId);
        }
    }
}
