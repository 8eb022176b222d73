/*
 * Contract for saving a user's language string, returning a SaveLanguageResult asynchronously.
 */
namespace BRITEVEX.MultiLanguage.Api
{
    using System.Threading.Tasks;
    using BRITEVEX.MultiLanguage.Model;

    public interface ISaveLanguageApi
    {
        Task<SaveLanguageResult> SaveUserLanguage(string language);
    }
}
