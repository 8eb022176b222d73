/*
 * Restores expanding wild cells in the view reels to their pre-expansion icons when a base game
 * wild expanded but no winning line uses it. It returns true only when it changed the reels, and
 * free spin responses are left untouched.
 */
using Linq.Extras;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using System;

namespace BRITEVEX.Machines.Games.Game520.Slot.ExpandingWild
{
    public class GrandSumoExpandingWildIconReplacer : IIconReplacer
    {
        private readonly ISlotComponents520Configuration _configuration;
        private readonly int[] _simpleIcons;
        private readonly bool _combinations;
        private readonly Random _random;

        public GrandSumoExpandingWildIconReplacer( ISlotComponents520Configuration configuration, int[] simpleIcons, bool combinations = true )
        {
            _configuration = configuration;
            _simpleIcons = simpleIcons;
            _combinations = combinations;
            _random = new Random();
        }

        public bool TryReplaceIcons( IconReplaceContext iconReplaceContext )
        {
            var result = false;

            // Free spin responses return false before any lookup, so the ternary below always
            // takes the base game expanded index.
            if ( iconReplaceContext.SpinResponse.TotalFreeSpins > 0 )
            {
                return result;
            }

            var expandingWildInfos = ExpandingWildUtil.GetExpandedInfos( iconReplaceContext.SpinResponse, iconReplaceContext.SpinResponse.TotalFreeSpins > 0 ? _configuration.WildIconFsExpandedIndex : _configuration.WildIconBgExpandedIndex );

            // Replacement happens only when expanded infos exist and the util finds none of them
            // on a winning line, using the combinations flag.
            if ( !expandingWildInfos.IsNullOrEmpty() && !ExpandingWildUtil.WinLinesContainsExpandingWildIcons( iconReplaceContext.SpinResponse, expandingWildInfos, _combinations ) )
            {
                result = true;

                foreach ( var wildInfo in expandingWildInfos )
                {
                    int reel, line;

                    // The linear position is split into reel and line using the number of reels in
                    // ViewReels. The cell then gets the icon it held before it expanded.
                    LinearMatrixUtils.GetPositionFromLinearIndex( wildInfo.position, iconReplaceContext.ViewReels.Count, out reel, out line );

                    iconReplaceContext.ViewReels[ reel ][ line ] = wildInfo.fromIcon;
                }
            }

            return result;
        }
    }
}
