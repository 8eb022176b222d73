/*
 * Sets up onboarding steps asynchronously, can be cancelled by token, and returns a bool.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Loading.Interactor
{
    internal interface IOnboardingLoadingInteractor
    {
        Task<bool> SetupSteps(System.Threading.CancellationToken stopToken);
    }
}
