/*
 * Tag strings for the multi-language module's assets and its onboarding assets.
 */
namespace BRITEVEX.MultiLanguage.Bootstrap
{
    internal static class MultiLanguageAssetsTag
    {
        public const string MultiLanguageTag = "multi_language";
        public const string MultilanguageOnboardingTag = "multi_language_onboarding";
    }
}
