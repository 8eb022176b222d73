/*
 * Maps a tutorial type string to a newly built controller. Each recognized type has a controller
 * class; all six Challenges types share ChallengesTutorialController, which receives the type
 * string when it is built. An unrecognized type yields null, and ShowTutorialCommand logs an error
 * and stops in that case.
 */
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Tutorial.Controller.Challenges;
using BRITEVEX.Tutorial.Controller.Clans;
using BRITEVEX.Tutorial.Controller.Hero;
using BRITEVEX.Tutorial.Controller.HiddenObjects;
using BRITEVEX.Tutorial.Controller.OnBoarding;
using BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress;
using BRITEVEX.Tutorial.Controller.SlotoCards;

namespace BRITEVEX.Tutorial.Controller
{
    public class FeatureTutorialControllerFactory : IFeatureTutorialControllerFactory
    {
        private readonly ControllerFactory _controllerFactory;

        public FeatureTutorialControllerFactory(ControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and each call builds a new instance.
        /// </summary>
        public FeatureTutorialControllerBase GetTutorialController(string type)
        {
            switch (type)
            {
                case "OnBoarding":
                    return _controllerFactory.CreateEx<OnBoardingTutorialController>().Build();
                case "OnBoardingProgress":
                    return _controllerFactory.CreateEx<OnBoardingProgressTutorialController>().Build();
                case "OnBoardingLevelUp":
                    return _controllerFactory.CreateEx<OnBoardingLevelUpTutorialController>().Build();
                case "ChallengesIntroLobby":
                case "ChallengesIntroMachine":
                case "ChallengesIntroMachineTooltip":
                case "ChallengesIntroMachineTooltipClaim":
                case "ChallengesStepCompleted":
                case "ChallengesAllStepsCompleted":
                    // The type is passed into the built controller so one class can serve every
                    // Challenges stage.
                    return _controllerFactory.CreateEx<ChallengesTutorialController,string>(type).Build();
                case "SlotoCardsCrafting":
                    return _controllerFactory.CreateEx<SlotoCardsCraftingTutorialController>().Build();
                case "ClansLobby":
                    return _controllerFactory.CreateEx<ClansLobbyTutorialController>().Build();
                case "UnlockFeature":
                    return _controllerFactory.CreateEx<OnBoardingUnlockFeatureTutorialController>().Build();
                case "HiddenObject":
                    return _controllerFactory.CreateEx<HiddenObjectTutorialController>().Build();
                case "HeroesIntroVideo":
                    return _controllerFactory.CreateEx<HeroIntroVideoTutorialController>().Build();
                case "HeroesGallery":
                    return _controllerFactory.CreateEx<HeroGalleryTutorialController>().Build();
            }
            // Callers must check for null.
            return null;
        }
    }
}
