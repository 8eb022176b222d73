/*
 * Front for language operations. Saving goes straight to the save API by identifier, and reading
 * combines the current language with the supported list fetched through commands.
 */
using System.Threading.Tasks;
using BRITEVEX.MultiLanguage.Api;
using BRITEVEX.MultiLanguage.Command;
using BRITEVEX.MultiLanguage.Model;

namespace BRITEVEX.MultiLanguage.Service
{
	public class LanguageService : ILanguageService
	{
		private readonly ISaveLanguageApi _saveLanguageApi;
		private readonly IGetSupportedLanguagesCommand _getSupportedLanguagesCommand;
		private readonly IGetCurrentLanguageCommand _getCurrentLanguageCommand;

		public LanguageService(ISaveLanguageApi saveLanguageApi,
			IGetSupportedLanguagesCommand getSupportedLanguagesCommand,
			IGetCurrentLanguageCommand getCurrentLanguageCommand)
		{
			_saveLanguageApi = saveLanguageApi;
			_getSupportedLanguagesCommand = getSupportedLanguagesCommand;
			_getCurrentLanguageCommand = getCurrentLanguageCommand;
		}

		public Task<SaveLanguageResult> SaveUserLanguage(Language language)
		{
			// Only the Identifier is sent, so a null language throws here before any API call is
			// made.
			return _saveLanguageApi.SaveUserLanguage(language.Identifier);
		}

		/// <summary>
		/// The current language is read synchronously before the supported list is awaited, so the
		/// two values are taken at different moments.
		/// </summary>
		public async Task<UserLanguages> GetUserLanguages()
		{
			var userLanguages = new UserLanguages();
			userLanguages.CurrentLanguage = GetCurrentLanguage();
			Language[] supportedLanguages = await _getSupportedLanguagesCommand.Execute();
			userLanguages.AvailableLanguages = supportedLanguages;

			return userLanguages;
		}

		public Language GetCurrentLanguage()
		{
			return _getCurrentLanguageCommand.Execute();
		}
	}
}
