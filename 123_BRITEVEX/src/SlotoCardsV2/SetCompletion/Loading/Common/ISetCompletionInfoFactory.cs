/*
 * Builds set completion info in two ways: an array from many set-state loading results that share
 * one shiny info, or a single entry from a key, a set state and a shiny info. Both paths take the
 * same shiny info type.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common
{
    internal interface ISetCompletionInfoFactory
    {
        SetCompletionInfo[] BuildSetCompletionInfos(
            IEnumerable<SetCompletionStateLoadingResult> setStateLoadingResults,
            ShinyInfo shinyInfo);

        SetCompletionInfo CreateSetCompletionInfo(SetCompletionKeyInfo key, SetState setState, ShinyInfo shinyInfo);
    }
}
