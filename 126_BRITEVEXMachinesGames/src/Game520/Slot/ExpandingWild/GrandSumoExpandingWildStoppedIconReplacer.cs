/*
 * Puts the original icons back into the view reels at the cells where a wild expanded. In free
 * spins this happens whenever expanded infos exist. In the base game it happens only when a
 * winning line contains an expanded wild. The result is true only when the reels were rewritten.
 */
using System.Collections.Generic;
using Linq.Extras;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game520.Slot.ExpandingWild
{
    public class GrandSumoExpandingWildStoppedIconReplacer : IIconReplacer
    {
        private readonly ISlotComponents520Configuration _configuration;
        private readonly bool _combinations;

        public GrandSumoExpandingWildStoppedIconReplacer( ISlotComponents520Configuration configuration, bool combinations = true )
        {
            _configuration = configuration;
            _combinations = combinations;
        }

        public bool TryReplaceIcons( IconReplaceContext iconReplaceContext )
        {
            var result = false;

            // The expanded icon id comes from the free spin or base game setting, chosen by
            // whether the response has any free spins.
            var replacingWildInfos = this.GetExpandingWildInfos( iconReplaceContext, iconReplaceContext.SpinResponse.TotalFreeSpins > 0 ? _configuration.WildIconFsExpandedIndex : _configuration.WildIconBgExpandedIndex );

            // Free spins skip the win line check, so expanded wilds are reverted whether they won
            // or not.
            if ( iconReplaceContext.SpinResponse.TotalFreeSpins > 0 )
            {
                if ( !replacingWildInfos.IsNullOrEmpty() )
                {
                    result = this.IsReplaceIcons( iconReplaceContext, replacingWildInfos );
                }
            }

            else if ( !replacingWildInfos.IsNullOrEmpty() && ExpandingWildUtil.WinLinesContainsExpandingWildIcons( iconReplaceContext.SpinResponse, replacingWildInfos, _combinations ) )
            {
                result = IsReplaceIcons( iconReplaceContext, replacingWildInfos );
            }

            return result;
        }

        /// <summary>
        /// Returns true once every listed cell is rewritten. An empty list would also give true, so
        /// both callers check for emptiness first.
        /// </summary>
        private bool IsReplaceIcons( IconReplaceContext iconReplaceContext, List<NreUpgradeWinInfo> replacingWildInfos )
        {
            var result = true;

            foreach ( var wildInfo in replacingWildInfos )
            {
                int reel, line;

                // The position is converted to reel and line with the reel count of ViewReels, and
                // the cell gets the icon recorded as fromIcon.
                LinearMatrixUtils.GetPositionFromLinearIndex( wildInfo.position, iconReplaceContext.ViewReels.Count, out reel, out line );

                iconReplaceContext.ViewReels[ reel ][ line ] = wildInfo.fromIcon;
            }

            return result;
        }

        /// <summary>
        /// This wraps the shared util, and the index selects which expanded icon id the util looks
        /// for in the response.
        /// </summary>
        private List<NreUpgradeWinInfo> GetExpandingWildInfos( IconReplaceContext iconReplaceContext, int wildIconExpandedIndex )
        {
            return ExpandingWildUtil.GetExpandedInfos( iconReplaceContext.SpinResponse, wildIconExpandedIndex );
        }
    }
}
