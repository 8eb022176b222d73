/*
 * Builds the tutorial type string for an album and iteration, using a threshold read from dynamic
 * config once at construction.
 */
using DynamicConfig;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Service
{
    internal class TutorialTypeResolver : ITutorialTypeResolver
    {
        private const string TutorialTypeFormat = "collectiblesAlbum_{0}_{1}";
        private const string LegacyTutorialPrefix = "collectiblesAlbum";

        private readonly int _minimumSupportedAlbumWithIterations;
        
        public TutorialTypeResolver(IDynamicConfig dinamicConfig)
        {
            _minimumSupportedAlbumWithIterations = dinamicConfig.Get<int>("collectibles:minimum_supported_album_with_iterations");
        }

        public string ResolveTutorialType(int albumId, int iteration)
        {
            // With a threshold of 10, album 12 at iteration 2 gives "collectiblesAlbum_12_2",
            // while album 5 gives "collectiblesAlbum5" and its iteration is ignored.
            if (albumId >= _minimumSupportedAlbumWithIterations)
            {
                return string.Format(TutorialTypeFormat, albumId, iteration);
            }
            return LegacyTutorialPrefix + albumId;
        }
    }
}
