/*
 * Tracking calls for the language selector and onboarding: popup impression, flow failure, a
 * confirmed choice with its trigger source, the selected language pack, and onboarding shown or
 * closed.
 */
namespace BRITEVEX.MultiLanguage.Service
{
    using BRITEVEX.MultiLanguage.Model;

    public interface IMultilanguageEventStreamService
    {
        void TrackLanguageSelectorPopupImpressionSuccessEvent(string triggerSource);
        void TrackLanguageSelectorFlowFailureEvent();
        void TrackLanguageSelectorLanguageSelectedEvent(UserChoice userChoice, string triggerSource);
        void TrackSelectedLanguage(SelectedLanguagePackDto dto);
        void TrackMultilanguageOnboardingShown();
        void TrackMultilanguageOnboardingClosed();
    }
}
