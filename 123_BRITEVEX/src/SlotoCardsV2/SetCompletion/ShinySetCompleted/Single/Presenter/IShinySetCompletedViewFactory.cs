/*
 * Creates a shiny set-completed view asynchronously with a stop token, and disposes a view it is
 * given; unlike the regular factory, creation takes a rewards type.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.View;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.Presenter
{
    internal interface IShinySetCompletedViewFactory
    {
        Task<IShinySetCompletedView> CreateShinySetCompletedView(SetCompletedRewardsType rewardsType, CancellationToken stopToken);
        void DisposeView(IShinySetCompletedView view);
    }
}
