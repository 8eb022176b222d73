/*
 * Set completion loading contract: a synchronous bool check of completed sets for the given
 * parameters, plus async loads of assets and of completion info that take a stop token and each
 * return a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Interactor
{
    internal interface ISetCompletionLoadingInteractor
    {
        bool CheckCompletedSets(SetCompletionParameters parameters);
        Task<bool> LoadAssets(CancellationToken stopToken);
        Task<bool> LoadSetCompletionInfo(SetCompletionParameters parameters, CancellationToken stopToken);
    }
}
