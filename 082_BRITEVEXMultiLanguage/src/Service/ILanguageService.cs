/*
 * Saves a Language and reports the result, reads the current language synchronously, and loads the
 * user's languages asynchronously.
 */
namespace BRITEVEX.MultiLanguage.Service
{
    using System.Threading.Tasks;
    using BRITEVEX.MultiLanguage.API;
    using BRITEVEX.MultiLanguage.Api;
    using BRITEVEX.MultiLanguage.Model;

    public interface ILanguageService
    {
        Task<SaveLanguageResult> SaveUserLanguage(Language language);
        Language GetCurrentLanguage();
        Task<UserLanguages> GetUserLanguages();
    }
}
