/*
 * Icon model that replaces static icons 1 and 13 with per-reel scene nodes named bonus_N. The
 * constructor collects whichever of bonus_0 to bonus_(2×reelCount−1) exist and keys them by N. The
 * first reelCount numbers serve icon 1 and the rest serve icon 13, and the base model handles
 * every other request.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    public class DespicableWolfIconModel : DefaultIconModel
    {
        private readonly int _reelsCount;
        private readonly Dictionary<int, ReferenceNode> _bonusIcons;
        private readonly List<int> _bonusReels;

        public DespicableWolfIconModel(AbstractNode icons, AbstractNode soundsScene, IIconNameConvention nameConvention,
            string animationName, int reelsCount) : base(icons, soundsScene, nameConvention, animationName,
            33)
        {
            _reelsCount = reelsCount;
            _bonusIcons = new Dictionary<int, ReferenceNode>(_reelsCount);
            _bonusReels = new List<int>();
            
            // For example, a reel count of 5 searches bonus_0 through bonus_9 and skips names that
            // are not found.
            for (int reel = 0; reel < _reelsCount * 2; reel++)
            {
                var icon = icons.FindById<ControlNode>($"bonus_{reel}");
                if (icon != null)
                {
                    _bonusIcons[reel] = WrapIcon(icon);
                    _bonusReels.Add(reel);
                }
            }
        }

        protected override AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated)
        {
            if (iconIndex == 1 && !animated)
            {
                // A reel without its own node falls back to the second node that was found.
                var reel = _bonusReels.Contains(reelIndex) ? reelIndex : _bonusReels[1];
                return _bonusIcons[reel];
            }
            if (iconIndex == 13 && !animated)
            {
                // Icon 13 is offset by the reel count. For example, with 5 reels, reel 2 uses
                // bonus_7.
                var reel = _bonusReels.Contains(reelIndex + _reelsCount) ? reelIndex + _reelsCount : _bonusReels[1];
                return _bonusIcons[reel];
            }

            // Animated requests, and every icon other than 1 and 13, go to the base model.
            return base.GetIconInternal(reelIndex, iconIndex, animated);
        }
    }
}
