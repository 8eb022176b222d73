/*
 * Strategy for loading set completions of one key kind: it names its kind, verifies a key info it
 * is given, and asynchronously loads a list of set-state loading results for that key. Its
 * SetCompletionKeyInfoName has the same name and type as the property on
 * ISetCompletionParametersKeyInfo.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Strategy
{
    internal interface ILoadSetsStrategy
    {
        string SetCompletionKeyInfoName { get; }
        bool VerifySetCompletionKeyInfo(ISetCompletionParametersKeyInfo setCompletionParametersKeyInfo);
        Task<List<SetCompletionStateLoadingResult>> LoadSetsCompletionInfo(ISetCompletionParametersKeyInfo setCompletionParametersKeyInfo, CancellationToken stopToken);
    }
}
