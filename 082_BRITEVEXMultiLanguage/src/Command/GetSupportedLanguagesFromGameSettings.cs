/*
 * Loads the supported languages from the "language" game setting, which the injected language
 * model builder parses. Each entry is mapped to a Language carrying its display name and
 * identifier.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.GameSettings.Api;
using BRITEVEX.GameSettings.Model.Response;
using BRITEVEX.GameSettings.Model.Setting.Language;
using BRITEVEX.MultiLanguage.Model;
using SF.Core;
using Language = BRITEVEX.MultiLanguage.Model.Language;

namespace BRITEVEX.MultiLanguage.Command
{
    public class GetSupportedLanguagesFromGameSettings : IGetSupportedLanguagesCommand
    {
        private readonly IGameSettingsApi _gameSettingsApi;
        private readonly ILanguageModelBuilder _languageModelBuilder;

        public GetSupportedLanguagesFromGameSettings(IGameSettingsApi gameSettingsApi, ILanguageModelBuilder languageModelBuilder)
        {
            _gameSettingsApi = gameSettingsApi;
            _languageModelBuilder = languageModelBuilder;
        }

        public async Task<Language[]> Execute()
        {
            var resultTask = await _gameSettingsApi.GetSettings<Languages, ILanguageModelBuilder>("language", _languageModelBuilder);

            // A validation error yields an empty array instead of an exception; every other status
            // goes on to read Model.
            if (resultTask.Status == SettingsResponseStatus.ValidationError)
            {
                return new Language[0];
            }

            // The result keeps the order of the setting's list.
            return resultTask.Model.SupportedLanguages.Select(l => new Language
            {
                DisplayName = l.DisplayName,
                Identifier = l.Identifier
            }).ToArray();
        }
    }
}
