/*
 * Outcome of saving the user's language: either Success or Fail.
 */
namespace BRITEVEX.MultiLanguage.Model
{
    public enum SaveLanguageResult
    {
        Success,
        Fail
    }
}
