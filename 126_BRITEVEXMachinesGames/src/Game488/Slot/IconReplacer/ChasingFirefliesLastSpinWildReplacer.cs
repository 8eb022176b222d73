/*
 * Icon replacer that acts only on the round that ended free spins and writes feature-trigger icons
 * back onto the view reels. It collects replacement infos from a feature-trigger provider and
 * keeps one per reel and line cell. When several infos target the same cell, the one with the
 * smallest FromIcon wins. It then sets each kept cell to that icon and returns true if at least
 * one cell was written.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game488.Slot.IconReplacer
{
    public class ChasingFirefliesLastSpinWildReplacer : IIconReplacer
    {
        private readonly FeatureTriggerReplaceIconInfoProvider _featureTriggerReplaceIconInfoProvider;

        public ChasingFirefliesLastSpinWildReplacer()
        {
            _featureTriggerReplaceIconInfoProvider = new FeatureTriggerReplaceIconInfoProvider();
        }

        public bool TryReplaceIcons( IconReplaceContext iconReplaceContext )
        {
            var anyReplaced = false;
            var spinResponse = iconReplaceContext.SpinResponse;

            if ( spinResponse.Spin.WasFreeSpinsLastRound )
            {
                var replaceIconInfos = _featureTriggerReplaceIconInfoProvider.CollectIconReplacementInfos( spinResponse );

                var replaceActions = new Dictionary< string, ReplaceIconInfo >();
                foreach ( var replaceIconInfo in replaceIconInfos )
                {
                    string key = replaceIconInfo.LineIndex.ToString() + replaceIconInfo.ReelIndex;
                    if ( !replaceActions.ContainsKey( key ) )
                    {
                        replaceActions.Add( key, replaceIconInfo );
                    }
                    else if ( replaceActions[ key ].FromIcon > replaceIconInfo.FromIcon )
                    {
                        replaceActions[ key ] = replaceIconInfo;
                    }
                }

                foreach ( var replaceIconInfo in replaceActions.Values.ToArray() )
                {
                    // ViewReels is indexed by reel first, then by line.
                    iconReplaceContext.ViewReels[ replaceIconInfo.ReelIndex ][ replaceIconInfo.LineIndex ] = replaceIconInfo.FromIcon;
                    anyReplaced = true;
                }
            }

            return anyReplaced;
        }
    }
}
