/*
 * Fills a rules template by replacing each [name] token with the matching value from the model's
 * conditions, and [target] with the model's target, each written in shorthand form. Templates that
 * fail validation are logged and returned unchanged.
 */
using SF.Common.Utils;

namespace BRITEVEX.ChallengeRules.Builder
{
	using API;
	using Validator;

	using XLog;

    public class ChallengeRulesDescriptionBuilder : IChallengeRulesDescriptionBuilder
    {
		static readonly Logger Log = LogManager.Default.GetLogger ("ChallengeRulesDescriptionBuilder");
		
		private const string Placeholder = "{0}";

		readonly IChallengeRulesDescriptionValidator _validator;

		public ChallengeRulesDescriptionBuilder (IChallengeRulesDescriptionValidator validator)
		{
			_validator = validator;
		}
		
		public string Build(string template, ChallengeRulesModel model)
		{
			return BuildDescriptionInternal (template, model, false);
		}

		public string BuildWithTargetPlaceholder(string template, ChallengeRulesModel model)
		{
			return BuildDescriptionInternal(template, model, true);
		}

		/// <summary>
		/// Each pass takes the first '[' and first ']' and replaces every copy of that token in the
		/// string. Validation keeps the first ']' after the first '['. For example, "Spin [spins]
		/// times, [spins] left" with spins=3 is finished in one pass.
		/// </summary>
		string BuildDescriptionInternal(string template, ChallengeRulesModel model, bool leaveTargetAsPlaceholder)
		{
			if (!_validator.ValidateTemplate(template))
			{
				Log.Error ("Template is not valid");
				return template;
			}

			string result = template;
			
			int start = result.IndexOf('[');
			int end = result.IndexOf(']');

			while (start > -1)
			{
			    var textToReplace = result.Substring(start, end - start + 1);
				var propertyPath = result.Substring (start + 1, end - start - 1);

			    bool foundValue = model.Conditions.TryGetValue(propertyPath, out double value);

			    if (propertyPath == "target")
			    {
			        foundValue = true;
			        value = model.Target;
			    }

			    // A missing value is only logged. The token is still replaced by whatever value
			    // TryGetValue left, which removes it, so the loop always moves forward.
			    if (!foundValue)
				{
					Log.Warn ($"Couldn't find value for {propertyPath}");
				}

				if (propertyPath == "target" && leaveTargetAsPlaceholder)
				{
					// "{0}" contains no bracket, so it survives the rest of the loop and stays for
					// a later string.Format.
					result = result.Replace (textToReplace, Placeholder);
				}
				else
				{
					result = result.Replace(textToReplace, value.ToShorthandStringWithFractional(4, 3));
				}

				start = result.IndexOf('[');
				end = result.IndexOf(']');
			}

			return result;
		}		
	}
}
