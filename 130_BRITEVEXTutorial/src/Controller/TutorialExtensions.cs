/*
 * A tutorial type is available only when all common rules accept that type and all of its specific
 * rules pass; with no rules at all, All returns true and the type is available.
 */
using System.Linq;
using BRITEVEX.Tutorial.RulesConfig;

namespace BRITEVEX.Tutorial.Controller
{
    public static class TutorialExtensions
    {
        public static bool IsAviable(this ITutorialRulesStorage storage, string tutorialType)
        {
            return storage.GetCommonRules().All(r => r.IsAvailable(tutorialType)) &&
                   storage.GetSpecificRules(tutorialType).All(r => r.IsAvailable());
        }
    }
}
