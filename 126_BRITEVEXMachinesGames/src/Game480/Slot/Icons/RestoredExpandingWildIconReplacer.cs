/*
 * Collapses stacks of a restored expanding wild in each view column into one display icon chosen
 * by stack height. Other cells of the stack are cleared to -1. The replacement runs when the
 * configured game field will be active, or when a respin finishes while another respin follows.
 * The reels are changed in place. The result reports whether any column contained the wild at all.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;

namespace BRITEVEX.Machines.Games.Game480.Slot.Icons
{
    public class RestoredExpandingWildIconReplacer : IIconReplacer
    {
        private readonly RestoredExpandingWildFeatureConfig _config;

        public RestoredExpandingWildIconReplacer(RestoredExpandingWildFeatureConfig config)
        {
            _config = config;
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var isIconsReplaced = false;

            // && binds tighter than ||, so the respin pair is tested as a unit, as an alternative
            // to the active-field check.
            if (iconReplaceContext.EngineSwitcher.WillBeActiveGameField(_config.GameField, iconReplaceContext.SpinResponse) ||
                iconReplaceContext.SpinResponse.Respin.IsRespinFinished && iconReplaceContext.SpinResponse.Respin.NextSpinWillBeRespin)
            {
                foreach (var reel in iconReplaceContext.ViewReels)
                {
                    // The column's wild count selects the display icon. For example, three wilds
                    // and a config of {3: 40} turn [5, W, W, W] into [5, 40, -1, -1].
                    int expandedWildsInColumnCount = reel.FindAll(i => i == _config.RestoredExpandedWild).Count;
                    bool expandedWildsDisplayed = false;

                    if (expandedWildsInColumnCount > 0)
                    {
                        // Set as soon as a wild is present, even if the count has no config entry
                        // and the column stays unchanged.
                        isIconsReplaced = true;

                        for (int iconIdx = 0; iconIdx < reel.Count; iconIdx++)
                        {
                            if (reel[iconIdx] == _config.RestoredExpandedWild && _config.RestoredExpandedWildConfig.ContainsKey(expandedWildsInColumnCount))
                            {
                                if (!expandedWildsDisplayed)
                                {
                                    reel[iconIdx] = _config.RestoredExpandedWildConfig[expandedWildsInColumnCount];
                                    expandedWildsDisplayed = true;
                                }
                                else
                                {
                                    // Stacked cells after the first are set to -1, so only one
                                    // icon represents the whole stack.
                                    reel[iconIdx] = -1;
                                }
                            }
                        }
                    }
                }
            }

            return isIconsReplaced;
        }
    }

    /// <summary>
    /// Holds the wild icon id to look for, the game field whose activity triggers the replacement,
    /// and the map from stack height to display icon.
    /// </summary>
    public class RestoredExpandingWildFeatureConfig
    {
        public readonly int RestoredExpandedWild;
        public readonly int GameField;
        public readonly Dictionary<int, int> RestoredExpandedWildConfig;

        public RestoredExpandingWildFeatureConfig(int restoredExpandedWild, int gameField, Dictionary<int, int> restoredExpandedWildConfig)
        {
            RestoredExpandedWild = restoredExpandedWild;
            GameField = gameField;
            RestoredExpandedWildConfig = restoredExpandedWildConfig;
        }
    }
}
