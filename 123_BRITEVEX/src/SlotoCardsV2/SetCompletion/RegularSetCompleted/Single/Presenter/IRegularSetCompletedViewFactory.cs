/*
 * Creates a regular set-completed view asynchronously with a stop token, and disposes a view it is
 * given.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.View;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.Presenter
{
    internal interface IRegularSetCompletedViewFactory
    {
        Task<ISetCompletionView> CreateRegularSetCompletedView(CancellationToken stopToken);
        void DisposeView(ISetCompletionView view);
    }
}
