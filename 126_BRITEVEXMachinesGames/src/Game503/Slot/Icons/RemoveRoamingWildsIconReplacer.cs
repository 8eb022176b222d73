/*
 * Rewrites icons on the visible reels after a spin that has sticky icons. Each sticky icon on the
 * target position of a MOVING_ICON trigger with the configured trigger id gets a random icon from
 * the replacement source, unless it already holds one of those ids. The shared response reels are
 * changed as well, but only for game field 0. When the next spin will be regular, every remaining
 * icon id 2 on the context reels is replaced the same way.
 */
using System;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game503.Slot.Icons
{
    internal class RemoveRoamingWildsIconReplacer : IIconReplacer
    {
        private readonly Random _random;

        private int _triggerId;
        private int[] _replacementSource;

        public RemoveRoamingWildsIconReplacer(int triggerId, int[] replacementSource)
        {
            _random = new Random();
            _triggerId = triggerId;
            _replacementSource = replacementSource;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            bool changed = false;

            var spinResponse = iconReplaceContext.SpinResponse;

            if (spinResponse.StickyIcons.HasStickyIcons)
            {
                var moveInfos = spinResponse.FeaturesTrigger
                    .ByTriggerType("MOVING_ICON")
                    .ByTriggerIds(new[] { _triggerId })
                    .ByWinType(FeaturesType.MOVING_REEL_ICONS)
                    .GetMoveIconValues();

                foreach (var stickyItem in spinResponse.StickyIcons.StickyIcons)
                {
                    foreach (var moveInfo in moveInfos)
                    {
                        // After one replacement the cell holds a source id, so further matching
                        // moves for the same sticky icon leave it alone.
                        if (stickyItem.Position == moveInfo.toPosition && !_replacementSource.Contains(iconReplaceContext.ViewReels[stickyItem.ReelIndex][stickyItem.LineIndex]))
                        {
                            int id = GetRandomIconId();

                            if (iconReplaceContext.GameFieldId == 0)
                            {
                                // Only field 0 writes back into the response itself; other fields
                                // change just the context's reels.
                                spinResponse.ViewReels[stickyItem.ReelIndex][stickyItem.LineIndex] = id;
                            }

                            iconReplaceContext.ViewReels[stickyItem.ReelIndex][stickyItem.LineIndex] = id;

                            changed = true;
                        }
                    }
                }

                if (spinResponse.Spin.NextSpinWillBeRegular)
                {
                    for (int reelIndex = 0; reelIndex < iconReplaceContext.ViewReels.Count; reelIndex++)
                    {
                        for (int iconIndex = 0; iconIndex < iconReplaceContext.ViewReels[reelIndex].Count; iconIndex++)
                        {
                            // This sweep does not set changed, so the return value reports only
                            // the sticky replacements; the sweep also runs only when sticky icons
                            // exist.
                            if (iconReplaceContext.ViewReels[reelIndex][iconIndex] == 2)
                            {
                                iconReplaceContext.ViewReels[reelIndex][iconIndex] = GetRandomIconId();
                            }
                        }
                    }
                }
            }

            return changed;
        }

        private int GetRandomIconId()
        {
            // Picks uniformly from the source; with an empty source, Next(0) returns 0 and the
            // index lookup throws.
            return _replacementSource[_random.Next(_replacementSource.Length)];
        }
    }
}
