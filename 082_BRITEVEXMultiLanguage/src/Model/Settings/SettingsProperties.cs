/*
 * Settings key names; because of nameof, each value equals its constant's name.
 */
namespace BRITEVEX.MultiLanguage.Model.Settings
{
    public static class SettingsProperties
    {
        public const string MultilanguageOnboardingShown = nameof(MultilanguageOnboardingShown);
    }
}
