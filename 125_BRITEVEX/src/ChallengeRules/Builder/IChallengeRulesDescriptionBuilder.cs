/*
 * Declares filling a description template from a challenge rules model, either plainly or with a
 * target placeholder.
 */
using BRITEVEX.ChallengeRules.API;

namespace BRITEVEX.ChallengeRules.Builder
{
    public interface IChallengeRulesDescriptionBuilder
    {
        string Build(string template, ChallengeRulesModel model);

        string BuildWithTargetPlaceholder(string template, ChallengeRulesModel model);
    }
}
