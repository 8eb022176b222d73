/*
 * Loads set states for completed sets whose set id, album id and iteration are all given by the
 * caller, with one load per entry in list order. Each non-null state becomes a result keyed by the
 * same three values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Model;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Strategy
{
    [UsedImplicitly]
    internal class LoadSetsBySpecifiedKeyInfoStrategy : ILoadSetsStrategy
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LoadSetsBySpecifiedKeyInfoStrategy));
        private readonly ISetCompletedAlbumInfoLoader _loadSetStateCommand;

        public LoadSetsBySpecifiedKeyInfoStrategy(ISetCompletedAlbumInfoLoader loadSetStateCommand)
        {
            _loadSetStateCommand = loadSetStateCommand;
        }

        /// <summary>
        /// Returns the simple name of the key info type this strategy accepts.
        /// </summary>
        public string SetCompletionKeyInfoName => nameof(SpecifiedSetCompletionKeyInfo);
 
        public bool VerifySetCompletionKeyInfo(ISetCompletionParametersKeyInfo setCompletionParametersKeyInfo)
        {
            // Accepts only a SpecifiedSetCompletionKeyInfo whose key list is non-null and
            // non-empty.
            if (!(setCompletionParametersKeyInfo is SpecifiedSetCompletionKeyInfo setCompletionKeyInfo) ||
                setCompletionKeyInfo.SetCompletionKeyInfo == null || 
                !setCompletionKeyInfo.SetCompletionKeyInfo.Any())
            {
                Log.Info("No completed sets.");
                return false;
            }

            return true;
        }
        
        public async Task<List<SetCompletionStateLoadingResult>> LoadSetsCompletionInfo(
            ISetCompletionParametersKeyInfo setCompletionParametersKeyInfo, 
            CancellationToken stopToken)
        {
            var setCompletionKeyInfo = setCompletionParametersKeyInfo as SpecifiedSetCompletionKeyInfo;

            // Key info of another type becomes null in the cast above, is rejected here, and the
            // method returns null.
            if (!VerifySetCompletionKeyInfo(setCompletionKeyInfo))
            {
                Log.Info("No completed sets.");
                return null;
            }
            
            var setsCompletedList = new List<SetCompletionStateLoadingResult>();

            // Loads are awaited one after another, so N entries mean N sequential calls to the
            // loader.
            foreach (var completedSetKeyInfo in setCompletionKeyInfo.SetCompletionKeyInfo)
            {
                var setState = await _loadSetStateCommand.LoadSetState(
                    completedSetKeyInfo.SetId, 
                    completedSetKeyInfo.AlbumId,
                    completedSetKeyInfo.Iteration);

                // If cancellation is seen after a load, the method returns null and drops any
                // results already gathered.
                if (stopToken.IsCancellationRequested)
                {
                    return null;
                }

                // Entries whose state comes back null are skipped instead of failing the whole
                // load.
                if (setState != null)
                {
                    var result = new SetCompletionStateLoadingResult(new SetCompletionKeyInfo(
                            completedSetKeyInfo.SetId, 
                            completedSetKeyInfo.AlbumId,
                            completedSetKeyInfo.Iteration
                        ), 
                        setState
                    );
                    
                    setsCompletedList.Add(result);
                }
            }

            return setsCompletedList;
        }
    }
}
