/*
 * Language identifier strings, including "jp" for Japanese and "zh-tw" for Chinese.
 */
namespace BRITEVEX.MultiLanguage.Model
{
    public static class LanguagesIdentifiers
    {
        public const string English = "en";
        public const string Japanese = "jp";
        public const string Chinese = "zh-tw";
        public const string Russian = "ru";
    }
}
