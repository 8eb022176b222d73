/*
 * An onboarding step with an integer priority, an async availability check, and an execution that
 * receives the explicit presenter and a flag for sequenced runs.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Presenter;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common
{
    internal interface IOnboardingStep
    {
        int Priority { get; }

        Task<bool> IsAvailable();

        Task<bool> Execute(IExplicitPresenter basePresenter, bool isSequenced);
    }
}
