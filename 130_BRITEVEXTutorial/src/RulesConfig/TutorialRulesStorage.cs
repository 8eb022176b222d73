/*
 * Holds the injected common and specific rule sets. Common rules are returned whole, while
 * specific rules are filtered per type through IsSuitable; the Where is lazy, so suitability is
 * checked each time the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Tutorial.RulesConfig.Interfaces;

namespace BRITEVEX.Tutorial.RulesConfig
{
    public class TutorialRulesStorage : ITutorialRulesStorage
    {
        private readonly IEnumerable<ICommonTutorialRule> _commonRules;
        private readonly IEnumerable<ISpecificTutorialRule> _specificRules;

        public TutorialRulesStorage(
            IEnumerable<ICommonTutorialRule> commonRules,
            IEnumerable<ISpecificTutorialRule> specificRules)
        {
            _commonRules = commonRules;
            _specificRules = specificRules;
        }

        public IEnumerable<ICommonTutorialRule> GetCommonRules()
        {
            return _commonRules;
        }

        public IEnumerable<ISpecificTutorialRule> GetSpecificRules(string type)
        {
            // A type that no rule claims yields an empty sequence, which makes the All() checks in
            // callers return true.
            return _specificRules.Where(i => i.IsSuitable(type));
        }
    }
}
