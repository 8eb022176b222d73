/*
 * Loads set states for completed set ids when the caller only knows which albums might contain
 * them. For each set id it tries the affected albums in order and keeps the first album that
 * yields a state. The result is keyed by the set id plus that album's id and iteration. All loads
 * are awaited one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Model;
using static BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context.AffectedSetCompletionKeyInfo;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Strategy
{
    [UsedImplicitly]
    internal class LoadSetsByAffectedKeyInfoStrategy : ILoadSetsStrategy
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LoadSetsByAffectedKeyInfoStrategy));
        private readonly ISetCompletedAlbumInfoLoader _loadSetStateCommand;

        public LoadSetsByAffectedKeyInfoStrategy(ISetCompletedAlbumInfoLoader loadSetStateCommand)
        {
            _loadSetStateCommand = loadSetStateCommand;
        }

        /// <summary>
        /// Returns the simple name of the key info type this strategy accepts.
        /// </summary>
        public string SetCompletionKeyInfoName => nameof(AffectedSetCompletionKeyInfo);
 
        public bool VerifySetCompletionKeyInfo(ISetCompletionParametersKeyInfo setCompletionParametersKeyInfo)
        {
            // Accepts only an AffectedSetCompletionKeyInfo that has at least one affected album
            // and at least one completed set id.
            if (!(setCompletionParametersKeyInfo is AffectedSetCompletionKeyInfo setCompletionKeyInfo) ||
                setCompletionKeyInfo.AffectedAlbums == null || 
                !setCompletionKeyInfo.AffectedAlbums.Any() ||
                setCompletionKeyInfo.CompletedSets == null ||!
                setCompletionKeyInfo.CompletedSets.Any())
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
            var setCompletionKeyInfo = setCompletionParametersKeyInfo as AffectedSetCompletionKeyInfo;

            // This also rejects a null from the cast above, so key info of another type returns
            // null instead of throwing.
            if (!VerifySetCompletionKeyInfo(setCompletionKeyInfo))
            {
                Log.Info("No completed sets.");
                return null;
            }
            
            var setsCompletedList = new List<SetCompletionStateLoadingResult>();

            // Set ids with no state in any album are skipped, so the list can be empty but never
            // holds null entries.
            foreach (var setId in setCompletionKeyInfo.CompletedSets)
            {
                var setStateInfo = await LoadSetStateByAffectedKey(setId, setCompletionKeyInfo.AffectedAlbums);

                // Cancellation is checked after each await. When it is requested, the method
                // returns null and discards the sets already loaded instead of returning a partial
                // list.
                if (stopToken.IsCancellationRequested)
                {
                    return null;
                }

                if (setStateInfo?.Item1 != null)
                {
                    var setState = setStateInfo.Item1;
                    var album = setStateInfo.Item2;
                    var result = new SetCompletionStateLoadingResult(new SetCompletionKeyInfo(setId, album.AlbumId, album.Iteration), setState);
                    setsCompletedList.Add(result);
                }
            }

            return setsCompletedList;
        }

        /// <summary>
        /// Example: set 5 with albums (id 10, iteration 2) then (id 11, iteration 1). If album 10
        /// returns null and album 11 returns a state, the key becomes set 5, album 11, iteration 1.
        /// Returns null when no album has the set.
        /// </summary>
        private async Task<Tuple<SetState, AffectedAlbum>> LoadSetStateByAffectedKey(int setId, AffectedAlbum[] affectedAlbums)
        {
            foreach (var album in affectedAlbums)
            {
                var setState = await _loadSetStateCommand.LoadSetState(setId, album.AlbumId, album.Iteration);

                if (setState != null)
                {
                    return new Tuple<SetState, AffectedAlbum>(setState, album);
                }
            }

            return null;
        }
    }
}
