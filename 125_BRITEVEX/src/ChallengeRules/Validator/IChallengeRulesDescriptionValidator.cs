/*
 * Declares a yes-or-no check on a description template string.
 */
namespace BRITEVEX.ChallengeRules.Validator
{
    public interface IChallengeRulesDescriptionValidator
    {
        bool ValidateTemplate(string template);
    }
}
