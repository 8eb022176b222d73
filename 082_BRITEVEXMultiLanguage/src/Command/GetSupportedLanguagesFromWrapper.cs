/*
 * Supplies a fixed built-in list of ten languages. Each ISO code is lower-cased into the Language
 * identifier, and the native name becomes the display name. Execute builds the whole array and
 * wraps it in a completed task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.MultiLanguage.Model;
using SF.Core;
using Core.Utils;

namespace BRITEVEX.MultiLanguage.Command
{
    public class GetSupportedLanguagesFromWrapper : IGetSupportedLanguagesCommand
    {
        public Task<Language[]> Execute()
        {
            // ToArray forces the lazy iterator, so the full list is built before the task is
            // returned.
            return Task.FromResult(GetSupportedLanguages().ToArray());
        }

        private IEnumerable<Language> GetSupportedLanguages()
        {
            var supportedLanguages = GetWrapperSupportedLanguages();

            foreach (var language in supportedLanguages)
            {
                // Identifiers are lower-cased with the invariant culture, e.g. "Zh-Tw" becomes
                // "zh-tw" and "En" becomes "en".
                yield return new Language
                {
                    Identifier = language.IsoCode.ToLowerInvariant(),
                    DisplayName = language.Name
                };
            }
        }

        private WrapperSupportedLanguages[] GetWrapperSupportedLanguages()
        {
            // A new array is created on each call, so no two calls share one list.
            return new WrapperSupportedLanguages[]
            {
                new WrapperSupportedLanguages { IsoCode = "En", Name = "English" },
                new WrapperSupportedLanguages { IsoCode = "Ru", Name = "Русский" },
                new WrapperSupportedLanguages { IsoCode = "Zh-Tw", Name = "中文" },
                new WrapperSupportedLanguages { IsoCode = "Jp", Name = "日本語" },
                new WrapperSupportedLanguages { IsoCode = "Fr", Name = "Français" },
                new WrapperSupportedLanguages { IsoCode = "De", Name = "Deutsch" },
                new WrapperSupportedLanguages { IsoCode = "El", Name = "ελληνικα" },
                new WrapperSupportedLanguages { IsoCode = "It", Name = "Italiano" },
                new WrapperSupportedLanguages { IsoCode = "Pt", Name = "Português" },
                new WrapperSupportedLanguages { IsoCode = "Es", Name = "Español" },
            };
        }

        /// <summary>
        /// Holds a raw table row before it is mapped to a Language.
        /// </summary>
        private class WrapperSupportedLanguages
        {
            public string IsoCode;
            public string Name;
        }
    }
}
