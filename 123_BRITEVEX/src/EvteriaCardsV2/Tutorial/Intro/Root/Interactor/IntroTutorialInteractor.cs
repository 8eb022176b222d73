/*
 * Decides whether the intro tutorial should run and marks it finished. Album and iteration are
 * mapped to a tutorial type by the resolver, and that type is passed to the gallery service. The
 * stats flag short-circuits availability: once FinishTutorial has run, IsAvailable returns false
 * without calling the service.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Service;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Root.Interactor
{
    internal class IntroTutorialInteractor : IIntroTutorialInteractor
    {
        private readonly IGalleryTutorialService _tutorialService;
        private readonly ITutorialTypeResolver _typeResolver;
        private readonly IGalleryIntroTutorialStats _introTutorialStats;

        public IntroTutorialInteractor(IGalleryTutorialService tutorialService, ITutorialTypeResolver typeResolver, IGalleryIntroTutorialStats introTutorialStats)
        {
            _tutorialService = tutorialService;
            _typeResolver = typeResolver;
            _introTutorialStats = introTutorialStats;
        }

        public async Task<bool> IsAvailable(int albumId, int iteration)
        {
            if (_introTutorialStats.IntroShown)
            {
                return false;
            }
            return await _tutorialService.IsTutorialAvailable(_typeResolver.ResolveTutorialType(albumId, iteration));
        }

        public Task FinishTutorial(int albumId, int iteration)
        {
            // The flag is set before the service call, so even if Finish fails, this stats object
            // keeps the intro from being offered again.
            _introTutorialStats.IntroShown = true;
            return _tutorialService.Finish(_typeResolver.ResolveTutorialType(albumId, iteration));
        }
    }
}
