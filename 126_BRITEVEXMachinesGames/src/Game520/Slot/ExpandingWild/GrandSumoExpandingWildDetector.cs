/*
 * Decides whether the expanding-wild feature fires for a spin response by scanning its
 * ICON_REPLACEMENT triggers for changes from the configured expanding icon to an expanded wild
 * index. During free spins any such change is enough; in the base game the changed positions must
 * also be found in the response's win lines, as checked by ExpandingWildUtil with the combinations
 * flag.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Networking.Model;
using Linq.Extras;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Games.Game520.Slot.ExpandingWild
{
    public class GrandSumoExpandingWildDetector : FeatureDetectorBase
    {
        private readonly ISlotComponents520Configuration _configuration;
        private readonly int _expandingIcon;

        private readonly bool _combinations;

        public GrandSumoExpandingWildDetector(ISlotComponents520Configuration configuration, int expandingIcon, bool combinations = true)
        {
            _configuration = configuration;
            _expandingIcon = expandingIcon;
            _combinations = combinations;
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            // Any remaining free spin marks a free-spin response, which uses the free-spin
            // expanded wild index and skips the win-line check.
            if (featureContext.CurrentResponse.TotalFreeSpins > 0)
            {
                return !GetExpandingWildInfos(featureContext, _configuration.WildIconFsExpandedIndex).IsNullOrEmpty();
            }

            var expandingWildInfos = GetExpandingWildInfos(featureContext, _configuration.WildIconBgExpandedIndex);
            return !expandingWildInfos.IsNullOrEmpty() && ExpandingWildUtil.WinLinesContainsExpandingWildIcons(featureContext.CurrentResponse, expandingWildInfos, _combinations);
        }

        /// <summary>
        /// Keeps only replacements whose source is _expandingIcon and whose target is the given
        /// index; an empty list means no expansion happened.
        /// </summary>
        private List<NreUpgradeWinInfo> GetExpandingWildInfos(IResponseFeatureContext featureContext, int wildIconExpandedIndex)
        {
            return featureContext.CurrentResponse.FeaturesTrigger
                .ByTriggerType("ICON_REPLACEMENT")
                .GetChangeIconValues()
                .Where(i => i.toIcon == wildIconExpandedIndex &&
                            i.fromIcon == _expandingIcon).ToList();
        }
    }
}
