/*
 * Holds the album id constant used by the onboarding open conditions.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Interactor
{
    internal static class OnboardingOpenConditionsConstants
    {
        public const int TargetAlbumId = 30;
    }
}
