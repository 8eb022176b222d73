/*
 * Bundles the inputs for fetching pachinko rewards: the preview request, a cancellation token, a
 * tooltip text provider and a view-skipping flag.
 */
using System.Threading;
using BRITEVEX.Pachinko.API.Dto;
using BRITEVEX.Pachinko.API.Tooltip;

namespace BRITEVEX.Pachinko.API.Model
{
    public class GetPachinkoRewardsCommandParams
    {
        public PachinkoPreviewRequestDto RequestDto;
        public CancellationToken StopToken;
        public IPachinkoTextProvider Texts;
        public bool SkipViews;

        /// <summary>
        /// If skipViews is omitted, SkipViews is false.
        /// </summary>
        public GetPachinkoRewardsCommandParams(PachinkoPreviewRequestDto requestDto, CancellationToken stopToken, IPachinkoTextProvider texts, bool skipViews = false)
        {
            RequestDto = requestDto;
            StopToken = stopToken;
            Texts = texts;
            SkipViews = skipViews;
        }
    }
}
