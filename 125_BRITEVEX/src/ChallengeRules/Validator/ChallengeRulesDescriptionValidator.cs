/*
 * Accepts a template only if square brackets alternate open and close, never nest and are all
 * closed. For example, "a [x] b [y]" passes, while "[[x]]", "]x[" and "[x" fail.
 */
namespace BRITEVEX.ChallengeRules.Validator
{
	public class ChallengeRulesDescriptionValidator : IChallengeRulesDescriptionValidator
	{
		public bool ValidateTemplate(string template)
        {
            int bracketsCount = 0;

            try
            {
                foreach(var symbol in template)
                {
                    if (symbol == '[')
                    {
                        // A second '[' before a ']' means nesting and is rejected at once.
                        if (++bracketsCount > 1) return false;
                    }
                    else if (symbol == ']')
                    {
                        // A ']' with no open bracket is rejected at once. Together with the check
                        // above, this keeps the count at 0 or 1.
                        if (--bracketsCount < 0) return false;
                    }
                }
            }
            catch (System.OverflowException)
            {
                return false;
            }

            return bracketsCount == 0;
        }
	}
}
