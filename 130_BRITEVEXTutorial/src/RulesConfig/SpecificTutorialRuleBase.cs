/*
 * Base for type-specific rules: IsSuitable checks whether a type is in the subclass's Types array
 * by exact, case-sensitive string match, and each subclass decides availability.
 */
using System.Linq;
using JetBrains.Annotations;
using BRITEVEX.Tutorial.RulesConfig.Interfaces;

namespace BRITEVEX.Tutorial.RulesConfig
{
    public abstract class SpecificTutorialRuleBase : ISpecificTutorialRule
    {
        protected abstract string[] Types { get; }

        [UsedImplicitly]
        protected SpecificTutorialRuleBase()
        {
        }

        public abstract bool IsAvailable();

        public bool IsSuitable(string type)
        {
            return Types.Contains(type);
        }
    }
}
