/*
 * Matches a SKU's UniqueId against wildcard patterns to choose an icon state and a translated
 * text. Icon states come from the view and text patterns come from the translator's keys. In both
 * cases the first matching entry in enumeration order wins. FindMatches is the single matcher
 * shared by both paths.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Provider;
using BRITEVEX.SkuHandler.View;
using System.Linq;
using System.Text.RegularExpressions;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class GenericSkuCustomizer
    {
        private readonly SkuTranslator _translator;

        public GenericSkuCustomizer(SkuTranslator translator)
        {
            _translator = translator;
        }   

        public void CustomizeIcon(SkuModel skuModel, ISkuIconView view)
        {
            // When several states match, the earlier one in AvailableStates wins; when none
            // matches, control falls through to SetDefault.
            foreach (var state in view.AvailableStates)
            {
                if (!FindMatches(skuModel, state))
                {
                    continue;
                }

                view.SetSkuIcon(state);
                return;
            }

            view.SetDefault();
        }     

        /// <summary>
        /// A non-empty customText bypasses matching entirely; otherwise the result is the first
        /// matching translation, or an empty string when none matches.
        /// </summary>
        public string GetText(SkuModel skuModel, string customText)
        {
            if (!string.IsNullOrEmpty(customText))
            {
                return customText;
            }

            foreach (var translation in _translator.Translations)
            {
                var uniqueIdIndex = 0;
                // Keys have the form skuTexts_<pattern> or skuTexts_<pattern>|<index>; Replace
                // removes every occurrence of the prefix, not only a leading one.
                var adjustedUniqueId = translation.Replace("skuTexts_", string.Empty);
                if (adjustedUniqueId.Contains("|"))
                {
                    var splitStrings = adjustedUniqueId.Split('|');
                    adjustedUniqueId = splitStrings[0];
                    // A non-numeric index parses to 0, which turns off the substitution below.
                    int.TryParse(splitStrings[1], out uniqueIdIndex);
                }

                if (!FindMatches(skuModel, adjustedUniqueId))
                {
                    continue;
                }

                var translatedText = _translator.Translate(translation);
                if (uniqueIdIndex > 0)
                {
                    // The index is 1-based over the dash-separated UniqueId parts: key
                    // skuTexts_37-*|2 with UniqueId 37-500 puts 500 into {0}, and an index past
                    // the last part leaves the text unformatted.
                    var uniqueIdData = skuModel.UniqueId.Split('-');
                    if (uniqueIdData.Length >= uniqueIdIndex)
                    {
                        translatedText = string.Format(translatedText, uniqueIdData[uniqueIdIndex - 1]);
                    }
                }

                return translatedText;
            }

            return string.Empty;
        }

        private bool FindMatches(SkuModel skuModel, string pattern)
        {
            // Only * is turned into .*; the pattern is anchored at both ends and matched
            // case-insensitively, and any other regex characters keep their regex meaning.
            var matchPattern = "^" + pattern.Replace("*", ".*") + "$";
            return Regex.Match(skuModel.UniqueId, matchPattern, RegexOptions.IgnoreCase).Success;
        }
    }
}
