/*
 * Builds cache-tagged URLs for tutorial page images from the configured base URL. It picks the
 * FTUE or the regular folder from the segment feature and passes each URL through the base class's
 * UrlWithCache with the configured cache id.
 */
using SF.Common.Screen;
using SF.Common.Utils;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor
{
    internal class TutorialUrlResolver : ImageUrlResolverBase, ITutorialUrlResolver
    {
        private const string ReqularTutorialFolder = "/tutorial";
        private const string FTUETutorialFolder = "/tutorial_ftue";

        private readonly IFeatureProvider _featureProvider;
        private readonly string _imagesUrlBase;

        public TutorialUrlResolver(ScreenSettings screenSettings, ITutorialSettings tutorialSettings, IFeatureProvider featureProvider) : base(screenSettings, tutorialSettings.CacheId)
        {
            _imagesUrlBase = tutorialSettings.ImagesUrlBase;
            _featureProvider = featureProvider;
        }

        public string[] GetTutorialUrls(int albumId, int pageCount = 3)
        {
            var urls = new System.Collections.Generic.List<string>();

            var tutorialFolder = _featureProvider.IsSegmentIdEnabled(GameFeature.WOS_413_Collectibles_Tutorial_FTUE)
                                    ? FTUETutorialFolder
                                    : ReqularTutorialFolder;
            string tutorialFolderPath = $"{_imagesUrlBase}{tutorialFolder}";

            // Pages are numbered from 1. With base "B", the feature off, album 7 and three pages,
            // this yields "B/tutorial/tutorialPage01_7.png" through
            // "B/tutorial/tutorialPage03_7.png" before cache tagging.
            for (int i = 1; i <= pageCount; i++)
            {
                urls.Add(UrlWithCache($"{tutorialFolderPath}{$"/tutorialPage0{i}_{albumId}.png"}"));
            }
            return urls.ToArray();
        }
    }
}
