/*
 * Gives the scatter icon a separate node per reel while all other icons go through the default
 * model. The constructor looks up nodes named anim_1_ followed by the reel index and wraps any it
 * finds; requests for the scatter index then return the requested reel's node, or reel 0's node
 * when that reel has none.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Info;
using ReelsEngine;

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    internal class SpinovationsIconModel : DefaultIconModel
    {
        private readonly int _scatterIconIndex;
        private readonly ReferenceNode[] _scatterIcons;

        public SpinovationsIconModel(AbstractNode icons, AbstractNode soundsScene, SlotParams parameters, IIconNameConvention nameConvention, string animationName, int reelCount) 
            : base(icons, soundsScene, nameConvention, animationName, 33)
        {
            // This array has one slot per reel. Each reel's scatter node is stored at its own index.
            _scatterIcons = new ReferenceNode[reelCount];

            // Only the first configured scatter icon gets per-reel nodes.
            _scatterIconIndex = parameters.ScatterIcons[0];

            for (var i = 0; i < reelCount; i++)
            {
                var scatterNode = icons.FindById<ControlNode>(string.Format("anim_1_{0}", i));
                if (scatterNode != null)
                    _scatterIcons[i] = WrapIcon(scatterNode);
            }
        }

        protected override AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated)
        {
            return iconIndex == _scatterIconIndex ? (_scatterIcons[reelIndex] ?? _scatterIcons[0]) : base.GetIconInternal(reelIndex, iconIndex, animated);
        }
    }
}
