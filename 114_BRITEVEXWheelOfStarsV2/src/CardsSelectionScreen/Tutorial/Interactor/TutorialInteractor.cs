/*
 * Wraps the tutorial service for the single choose-for-me tutorial type. One call checks whether
 * the service has that tutorial, passing false as the second argument, and the other processes its
 * step.
 */
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Tutorial.Api.Api;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.Interactor
{
    internal class TutorialInteractor : ITutorialInteractor
    {
        /// <summary>
        /// This key is sent on both calls, so changing it changes which tutorial is checked and
        /// advanced.
        /// </summary>
        private const string ChooseForMeTutorialType = "wos2_choose_for_me";

        private readonly ITutorialServiceProxy _tutorialService;
        private readonly IFeatureProvider _featureProvider;

        public TutorialInteractor(ITutorialServiceProxy tutorialService, IFeatureProvider featureProvider)
        {
            _tutorialService = tutorialService;
            _featureProvider = featureProvider;
        }

        public async Task<bool> HasChooseForMeTutorial() 
            => await _tutorialService.HasTutorial(ChooseForMeTutorialType, false);

        public async Task<bool> CompleteChooseForMeTutorial()
            => await _tutorialService.ProcessStep(ChooseForMeTutorialType);
    }
}
