/*
 * Resolves the video link for the current album. It reads AlbumId from the tutorial context
 * injected into the same per-run container and passes it to the dynamic assets provider, returning
 * that provider's task as is. TutorialVideoPresenter awaits the result.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor
{
    internal class TutorialVideoInteractor : ITutorialVideoInteractor
    {
        private readonly IGalleryTutorialContext _tutorialContext;
        private readonly IAlbumTutorialDynamicAssetsProvider _tutorialDynamicAssetsProvider;

        public TutorialVideoInteractor(IGalleryTutorialContext tutorialContext,
            IAlbumTutorialDynamicAssetsProvider tutorialDynamicAssetsProvider)
        {
            _tutorialContext = tutorialContext;
            _tutorialDynamicAssetsProvider = tutorialDynamicAssetsProvider;
        }

        public Task<string> GetTutorialVideoUrl()
        {
            return _tutorialDynamicAssetsProvider.GetAlbumTutorialVideoUrl(_tutorialContext.AlbumId);
        }
    }
}
