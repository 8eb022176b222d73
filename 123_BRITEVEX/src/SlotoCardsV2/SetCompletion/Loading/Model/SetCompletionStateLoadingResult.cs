/*
 * Immutable pair of a completed set's key and its loaded state. The loading strategies build the
 * key from the set id, album id and iteration.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Model
{
    internal class SetCompletionStateLoadingResult
    {
        public SetCompletionStateLoadingResult(SetCompletionKeyInfo key, SetState setState)
        {
            Key = key;
            SetState = setState;
        }
        
        public SetCompletionKeyInfo Key { get; }
        public SetState SetState { get; }
    }
}
