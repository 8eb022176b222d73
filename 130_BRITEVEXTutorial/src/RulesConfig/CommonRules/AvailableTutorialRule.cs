/*
 * Common rule that passes a tutorial type straight to the tutorial service's HasAvailable check;
 * with TutorialService, that check reads the model cached by the last RetrieveTutorials call.
 */
using BRITEVEX.Tutorial.RulesConfig.Interfaces;
using BRITEVEX.Tutorial.Service;

namespace BRITEVEX.Tutorial.RulesConfig.CommonRules
{
    public class AvailableTutorialRule : ICommonTutorialRule
    {
        private readonly ITutorialService _tutorialService;

        public AvailableTutorialRule(ITutorialService tutorialService)
        {
            _tutorialService = tutorialService;
        }

        public bool IsAvailable(string type)
        {
            return _tutorialService.HasAvailable(type);
        }
    }
}
