// The tutorial feature's step handler contract (130's TutorialHandler implements it): a feature sets it up with its
// tutorial types and asset, then shows each step's view when the step is available.
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.Tutorial.Api.Handler
{
    public interface ITutorialHandler
    {
        /// <summary>Reads the tutorials of these types and loads the asset; true when both are in.</summary>
        Task<bool> Setup(string[] types, TutorialStepsDependency stepsDependency, string asset, CancellationToken token);

        /// <summary>Shows the step's view when the step is available and reports it done; true when it was shown.</summary>
        Task<bool> ShowStep<TView>(string tutorialType, int position, CancellationToken token) where TView : TutorialViewBase;

        Task<bool> ShowStepWithData<TView, TData>(string tutorialType, int position, TData data, CancellationToken token)
            where TView : TutorialViewBase, ITutorialWithData<TData>;
    }
}
