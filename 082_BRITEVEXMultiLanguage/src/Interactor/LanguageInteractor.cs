/*
 * Wraps the language service for the selector presenters and turns bad outcomes into exceptions.
 * Loading fails when the user's language list is empty, and saving fails when the service reports
 * Fail.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.MultiLanguage.Model;
using BRITEVEX.MultiLanguage.Service;
using BRITEVEX.Shared.Utils;
using BRITEVEX.Shared.Utils.Extensions;

namespace BRITEVEX.MultiLanguage.Interactor
{
    class LanguageInteractor : ILanguageInteractor
    {
        private readonly ILanguageService _languageService;

        public LanguageInteractor(ILanguageService languageService)
        {
            _languageService = languageService;
        }

        public async Task<UserLanguages> GetUserLanguages()
        {
            var userLanguages = await _languageService.GetUserLanguages();
            // With null-conditionals, a null result or a null array is returned as is. Only a
            // non-null empty array throws, since a null length compared with 0 is false.
            if (userLanguages?.AvailableLanguages?.Length == 0)
            {
                throw new Exception("No available languages for user");
            }

            return userLanguages;
        }

        public async Task SaveUserLanguage(Language language)
        {
            var result = await _languageService.SaveUserLanguage(language);
            // Results other than Fail count as success.
            if (result == SaveLanguageResult.Fail)
            {
                throw new Exception("Can't save user language");
            }
        }
    }
}
