/*
 * Checks and finishes the "trophies" tutorial through the tutorial service proxy, and after each
 * call copies the availability flag into tutorial storage.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Trophies.Common.Storage;
using BRITEVEX.Tutorial.Api.Api;

namespace BRITEVEX.Trophies.Common.Service
{
    public class TrophiesTutorialService : ITrophiesTutorialService
    {
        private readonly ITutorialServiceProxy _tutorialService;
        private readonly ITrophiesTutorialStorage _tutorialStorage;

        private const string TutorialType = "trophies";

        public TrophiesTutorialService(
            ITutorialServiceProxy tutorialService,
            ITrophiesTutorialStorage tutorialStorage)
        {
            _tutorialService = tutorialService;
            _tutorialStorage = tutorialStorage;
        }

        public async Task<bool> IsTutorialAvailable()
        {
            // The proxy's answer is written to storage before it is returned.
            var isAvailable = await _tutorialService.HasTutorial(TutorialType, false);
            _tutorialStorage.SetTutorialAvailability(isAvailable);
            return isAvailable;
        }
        
        public async Task<Unit> Finish()
        {
            // Storage is marked unavailable only after ProcessStep completes; if that call throws,
            // the stored flag keeps its previous value.
            await _tutorialService.ProcessStep(TutorialType);
            _tutorialStorage.SetTutorialAvailability(false);
            return Unit.Nothing;
        }
    }
}
