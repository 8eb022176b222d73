/*
 * Rewrites the displayed reels of a spin so that icons the server marks as nudging appear shifted
 * into place. It acts only when a config is present, the spin mode matches and the response
 * carries MYSTERY_ICON replacements. It then picks the active engine, derives reel dimensions from
 * that engine's icons, and sorts ICON_REPLACEMENT entries into per-reel initial and nudge lists.
 * Initial entries restore their from-icon, while nudge entries on partly filled reels take the
 * to-icon of the replacement at their shifted position. The per-reel lists hold state for one call
 * and are emptied at its end.
 */
using System.Collections.Generic;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.NudgingIcon
{
    public class NudgingIconReplacer : IIconReplacer
    {
        private readonly NudgingIconReplacerConfig _nudgingIconReplacerConfig;
        private readonly bool _detectFreeSpins;
        private readonly bool _detectRegularSpins;

        /// <summary>
        /// Placeholder dimensions; each handled call recomputes both from the response before
        /// either is used.
        /// </summary>
        private int _reelsHeight = 3;
        private int _reelsWidth = 5;

        /// <summary>
        /// Keyed by reel index (position modulo width); Cleanup empties the lists but keeps the
        /// keys.
        /// </summary>
        private readonly Dictionary<int, List<NreUpgradeWinInfo>> _initialIcons =
            new Dictionary<int, List<NreUpgradeWinInfo>>();
        private readonly Dictionary<int, List<NreUpgradeWinInfo>> _nudgeIcons =
            new Dictionary<int, List<NreUpgradeWinInfo>>();

        public NudgingIconReplacer(Dictionary<string, object> data)
        {
            if (data.ContainsKey("nudgingIconReplacerConfig"))
                _nudgingIconReplacerConfig = data["nudgingIconReplacerConfig"].ToObject<NudgingIconReplacerConfig>();
            
            // With no config both flags stay false and no spin is handled.
            if (_nudgingIconReplacerConfig != null)
            {
                _detectFreeSpins = _nudgingIconReplacerConfig.ReplacerActiveModes.Contains("FreeSpins");
                _detectRegularSpins = _nudgingIconReplacerConfig.ReplacerActiveModes.Contains("Regular");
            }

            Cleanup();
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            if (_nudgingIconReplacerConfig == null)
                return false;

            // A spin is skipped only when it mismatches both flags. With modes ["FreeSpins"]
            // alone, a regular spin gives WasFreeSpin false != true and WasRegularSpin true !=
            // false, so the method returns false.
            if (iconReplaceContext.SpinResponse.Spin.WasFreeSpin != _detectFreeSpins
                && iconReplaceContext.SpinResponse.Spin.WasRegularSpin != _detectRegularSpins)
                return false;

            var replacedIcons = NudgingIconUtil.GetReplacedIcons(iconReplaceContext.SpinResponse);
            if (replacedIcons.Count == 0)
                return false;

            var activeEngine = GetActiveEngine(iconReplaceContext.ViewReels, iconReplaceContext.SpinResponse);

            // Each dimension is the largest line or reel index among the active engine's icons
            // plus one, so indices 0..2 and 0..4 give height 3 and width 5.
            _reelsHeight = iconReplaceContext.SpinResponse.Icons.Where(i => i.GameFieldIndex == activeEngine).Select(i => i.LineIndex).Max() + 1;
            _reelsWidth = iconReplaceContext.SpinResponse.Icons.Where(i => i.GameFieldIndex == activeEngine).Select(i => i.ReelIndex).Max() + 1;
            
            // Must follow the dimension update, because reel grouping uses position % _reelsWidth.
            TrySetActualIcons(iconReplaceContext);

            SetNonNudgingIcons(iconReplaceContext, activeEngine, _initialIcons);
            // Runs after the initial icons are restored and writes only the cells of nudge entries
            // whose shifted position has a replacement.
            SwapNudgeIcons(iconReplaceContext, activeEngine, replacedIcons);
            
            Cleanup();
            
            return true;
        }

        private void Cleanup()
        {
            _initialIcons.Each(l => l.Value.Clear());
            _nudgeIcons.Each(l => l.Value.Clear());
        }

        private void SwapNudgeIcons(IconReplaceContext iconReplaceContext, int activeEngine,
            List<NreUpgradeWinInfo> replacedIcons)
        {
            for (int currentReel = 0; currentReel < _reelsWidth; currentReel++)
            {
                _nudgeIcons.TryGetValue(currentReel, out var nudgeIcons);
                // Reels with no nudge entries, or whose nudge entries fill the whole reel height,
                // are left untouched.
                if (nudgeIcons != null && nudgeIcons.Count != _reelsHeight)
                {
                    foreach (var icon in nudgeIcons)
                    {
                        var replacingIcon = iconReplaceContext.SpinResponse.Icons.ByPositions(icon.position).First();
                        if (replacingIcon.GameFieldIndex == activeEngine)
                        {
                            SetNewPosition(iconReplaceContext, replacedIcons, currentReel, icon, replacingIcon);
                        }
                    }
                }
            }
        }

        private void SetNewPosition(IconReplaceContext iconReplaceContext, List<NreUpgradeWinInfo> replacedIcons, int reelId, NreUpgradeWinInfo icon, ReelLinePositionIconInfo replacingIcon)
        {
            var newPosition = DetectNudgingDirection(iconReplaceContext, reelId, icon);
            if (newPosition > -1)
            {
                var newIcon = replacedIcons.FirstOrDefault(x => x.position == newPosition);
                if (newIcon != null)
                {
                    // The target cell is the replacing icon's own reel and line; only the value
                    // comes from the shifted replacement entry, and with no entry at that position
                    // the cell keeps its value.
                    iconReplaceContext.ViewReels[replacingIcon.ReelIndex][replacingIcon.LineIndex] = newIcon.toIcon;
                }
            }
        }

        private int DetectNudgingDirection(IconReplaceContext iconReplaceContext, int reelId, NreUpgradeWinInfo icon)
        {
            // Positions run row by row (position % width is the reel), so adding k * width moves k
            // rows. For height 3, width 5 and one nudge entry, the shift is (3 - 1) * 5 = 10:
            // position 2 becomes 12 when the reel's top response icon is at least the threshold,
            // otherwise -8, which SetNewPosition discards.
            var nudgeDirection = (_reelsHeight - _nudgeIcons[reelId].Count) * _reelsWidth;
            if (iconReplaceContext.SpinResponse.ViewReels[reelId][0] < _nudgingIconReplacerConfig.NudgingIconThreshold)
            {
                return icon.position - nudgeDirection;
            }
            else
            {
                return icon.position + nudgeDirection;
            }
        }

        private void SetNonNudgingIcons(IconReplaceContext iconReplaceContext, int activeEngine, Dictionary<int, List<NreUpgradeWinInfo>> actualIcons)
        {
            for (int currentReel = 0; currentReel < _reelsWidth; currentReel++)
            {
                if (actualIcons.ContainsKey(currentReel))
                {
                    foreach (var icon in actualIcons[currentReel])
                    {
                        var replacingIcon = iconReplaceContext.SpinResponse.Icons.ByPositions(icon.position).First();
                        if (replacingIcon.GameFieldIndex == activeEngine)
                        {
                            iconReplaceContext.ViewReels[replacingIcon.ReelIndex][replacingIcon.LineIndex] = icon.fromIcon;
                        }
                    }
                }
            }
        }

        private void TrySetActualIcons(IconReplaceContext iconReplaceContext)
        {
            var actualValuesFeature =
                iconReplaceContext.SpinResponse.FeaturesTrigger.FirstOrDefault(f => f.TriggerType == "ICON_REPLACEMENT" && f.WinType == FeaturesType.ADVERTISING);
            if (actualValuesFeature == null)
                return;

            SetActualIconsValues(actualValuesFeature);
        }

        private void SetActualIconsValues(NreFeaturesTrigger actualValuesFeature)
        {
            foreach (var value in actualValuesFeature.Values)
            {
                if (value is NreUpgradeWinInfo upgradeWinInfo)
                {
                    var iconReel = upgradeWinInfo.position % _reelsWidth;
                    // Entries whose from-icon differs from the threshold value count as initial;
                    // threshold entries become nudge entries unless an initial entry already seen
                    // holds the same position.
                    if (upgradeWinInfo.fromIcon != _nudgingIconReplacerConfig.NudgingIconThreshold)
                    {
                        UpdateIconsInDictionary(iconReel, upgradeWinInfo, _initialIcons);
                    }
                    else if (!_initialIcons.ContainsKey(iconReel)
                        || _initialIcons[iconReel].All(x => x.position != upgradeWinInfo.position))
                    {
                        UpdateIconsInDictionary(iconReel, upgradeWinInfo, _nudgeIcons);
                    }
                }
            }
        }

        private static void UpdateIconsInDictionary(int iconReel, NreUpgradeWinInfo upgradeWinInfo,
            Dictionary<int, List<NreUpgradeWinInfo>> initialIcons)
        {
            if (!initialIcons.ContainsKey(iconReel))
                initialIcons[iconReel] = new List<NreUpgradeWinInfo>();
            initialIcons[iconReel].Add(upgradeWinInfo);
        }

        private static int GetActiveEngine(List<List<int>> viewReels, SpinResponseEx spinResponse)
        {
            for (int i = 0; i < viewReels.Count; i++)
            {
                // Engine 1 is chosen as soon as any displayed reel holds an icon missing from the
                // response reel of the same index; otherwise the result is 0.
                if (!viewReels[i].All(spinResponse.ViewReels[i].Contains))
                    return 1;
            }
            return 0;
        }
    }
}
