/*
 * Declares producing one string from a dictionary of templates and a challenge rules model.
 */
using System.Collections.Generic;
using BRITEVEX.ChallengeRules.API;

namespace BRITEVEX.ChallengeRules.Plural
{
    public interface IChallengeRulesPluralsProcessor
    {
        string Process(Dictionary<string, string> templates, ChallengeRulesModel model);
    }
}
