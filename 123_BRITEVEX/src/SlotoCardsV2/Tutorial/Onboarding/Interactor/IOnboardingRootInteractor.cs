/*
 * Checks synchronously whether onboarding is available.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Interactor
{
    internal interface IOnboardingRootInteractor
    {
        bool IsOnboardingAvailable();
    }
}
