/*
 * Writes the original icon back into the view reels for each replacement reported by the spin
 * response's feature triggers. Each replacement info is matched to a response icon by game field,
 * line and reel, and the matched icon's linear position, read with the context reel count as
 * width, gives the cell to write. Infos with no matching icon are skipped.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    public class FromIconReplacementFeatureReplacer : IIconReplacer
    {
        private readonly FeatureTriggerReplaceIconInfoProvider _featureTriggerReplaceIconInfoProvider;

        public FromIconReplacementFeatureReplacer()
        {
            // The provider is created once per replacer and reused on every call.
            _featureTriggerReplaceIconInfoProvider = new FeatureTriggerReplaceIconInfoProvider();
        }

        public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
        {
            var replaceIconInfos = _featureTriggerReplaceIconInfoProvider.CollectIconReplacementInfos(iconReplaceContext.SpinResponse);
            var hasReplaces = false;
            foreach(var replaceIconInfo in replaceIconInfos)
            {
                var icon = iconReplaceContext.SpinResponse.Icons
                    .ByGameFields(replaceIconInfo.GameFieldIndex)
                    .ByLines(replaceIconInfo.LineIndex)
                    .ByReels(replaceIconInfo.ReelIndex)
                    .FirstOrDefault();

                if (icon != null)
                {
                    int reel;
                    int line;
                    // The written cell comes from the matched icon's Position, not from the reel
                    // and line stored in the info.
                    LinearMatrixUtils.GetPositionFromLinearIndex(icon.Position, iconReplaceContext.ViewReels.Count, out reel, out line);
                    iconReplaceContext.ViewReels[reel][line] = replaceIconInfo.FromIcon;
                    hasReplaces = true;
                }
            }
            return hasReplaces;
        }
    }
}
