/*
 * Loads the user's languages and saves a chosen Language, both asynchronously.
 */
namespace BRITEVEX.MultiLanguage.Interactor
{
    using System.Threading.Tasks;
    using BRITEVEX.MultiLanguage.Model;

    internal interface ILanguageInteractor
    {
        Task<UserLanguages> GetUserLanguages();
        Task SaveUserLanguage(Language language);
    }
}
