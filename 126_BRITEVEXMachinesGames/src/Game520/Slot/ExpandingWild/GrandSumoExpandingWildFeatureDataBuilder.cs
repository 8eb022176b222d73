/*
 * Builds the expanding wild model for a spin response. Each icon replacement whose source icon is
 * the expanding wild becomes one entry. The entry pairs the wild's own cell with the expanded wild
 * cells on the same reel and game field. In the base game an entry is kept only when a winning
 * line passes through the wild, while in free spins every matching replacement is kept. The
 * expanded icon id differs between base game and free spins and is read from the configuration.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild.Dtos;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Games.Game520.Slot.ExpandingWild
{
    public class GrandSumoExpandingWildFeatureDataBuilder : ExpandingWildFeatureDataBuilder
    {
        private readonly int _expandingWildIconId;
        private readonly ISlotComponents520Configuration _configuration;

        public GrandSumoExpandingWildFeatureDataBuilder( ISlotComponents520Configuration configuration, int expandingWildIconId, int expandedWildIconId )
            : base( expandingWildIconId, expandedWildIconId )

        {
            _expandingWildIconId = expandingWildIconId;
            _configuration = configuration;
        }

        public override IFeatureModelDto CustomCalculateModelDto( IResponseFeatureContext featureContext )
        {
            return GetWildIconsInWinLines( featureContext );
        }

        private ExpandingWildModelDto GetWildIconsInWinLines( IResponseFeatureContext featureContext )
        {
            // A positive free spin total marks free spins; this picks the expanded icon id and
            // turns off the win line filter further down.
            var isFreeSpins = featureContext.CurrentResponse.TotalFreeSpins > 0;

            // Only the ICON_REPLACEMENT trigger at index 0 is read, and only replacements from the
            // expanding wild icon are kept.
            var changeIconUpgrades =
                featureContext.GetCurrentFeaturesTriggers()
                    .ByTrigger( "ICON_REPLACEMENT", 0 )
                    .ToArrayOrSelf()
                    .GetChangeIconValues()
                    .Where( info => info.fromIcon == _expandingWildIconId )
                    .ToArrayOrSelf();

            var expandedInfos = ExpandingWildUtil.GetExpandedInfos( featureContext.CurrentResponse, isFreeSpins ? _configuration.WildIconFsExpandedIndex : _configuration.WildIconBgExpandedIndex );

            var wildIndexes = expandedInfos.Select( z => z.position )
                .ToArrayOrSelf();

            // The positions from the expanded infos select the response icons that are later
            // filtered per reel and game field.
            var wildLitIconsInfo = featureContext.CurrentResponse.Icons.ByPositions( wildIndexes )
                .ToList();

            var expandDtos = new List<ExpandingWildDto>();

            foreach ( var info in changeIconUpgrades )
            {
                // First throws if no response icon sits at the replacement position.
                var expandingIcon =
                    featureContext.CurrentResponse.Icons.ByPositions( info.position )
                        .First();

                var wildIcon = new ReelLinePositionIconInfo( expandingIcon.ReelIndex, expandingIcon.LineIndex, expandingIcon.Position, info.fromIcon, expandingIcon.GameFieldIndex );

                if ( !isFreeSpins && !WinLinesContainsExpandingWildIcon( featureContext.CurrentResponse, wildIcon ) )
                {
                    continue;
                }

                // This is the same id used for the expanded infos above, so the filter matches the
                // icons they produced.
                var wildIconExpandedIndex = isFreeSpins ? _configuration.WildIconFsExpandedIndex : _configuration.WildIconBgExpandedIndex;

                var offsetWildList = wildLitIconsInfo
                    .ByIconIds( wildIconExpandedIndex )
                    .ByReels( wildIcon.ReelIndex )
                    .ByGameFields( wildIcon.GameFieldIndex )
                    .ToList();

                // Each key is a copy of an expanded cell that carries the original icon id and
                // game field 0, and it maps to the real expanded cell.
                var hacks = new Dictionary<ReelLinePositionIconInfo, ReelLinePositionIconInfo>();
                foreach ( var offsetReelLinePositionIconInfo in offsetWildList )
                {
                    // This lookup gives the same result for every cell in the loop, and it throws
                    // if the wild's own position has no expanded info.
                    var expandedInfo = expandedInfos.First( z => z.position == wildIcon.Position );
                    hacks[new ReelLinePositionIconInfo( offsetReelLinePositionIconInfo.ReelIndex, offsetReelLinePositionIconInfo.LineIndex, offsetReelLinePositionIconInfo.Position, expandedInfo.fromIcon, 0 )] = offsetReelLinePositionIconInfo;
                }

                var dto = new ExpandingWildDto(
                    wildIcon,
                    hacks
                );

                expandDtos.Add( dto );
            }

            return new ExpandingWildModelDto( expandDtos );
        }

        /// <summary>
        /// True when any winning combination line passes through the wild's location.
        /// </summary>
        private bool WinLinesContainsExpandingWildIcon( SpinResponseEx spinResponse, ReelLinePositionIconInfo expandingIcon )
        {
            return spinResponse.Combination.GetAll()
                .GetWinLines()
                .ByIconLocations( expandingIcon )
                .Any();
        }
    }
}
