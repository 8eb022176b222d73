/*
 * Icon model that serves dedicated anticipation icon nodes for the configured icon indices. The
 * constructor finds one node per icon index and reel, named anticipation_{index}_{reel}, wraps it
 * and stores it by index and reel. GetIconInternal returns these for non-animated requests and
 * otherwise falls back to the default model. The component at the bottom creates the model from
 * the slot column count and the anticipation icons in the game config.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    internal class SeparateAnticipationIconModel : DefaultIconModel
    {
        private readonly IDictionary<int, AbstractNode[]> _anticipationIcons;
        private readonly int[] _anticipationIconIndex;

        public SeparateAnticipationIconModel(AbstractNode icons, 
            AbstractNode soundsScene,
            IIconNameConvention nameConvention, 
            string animationName, 
            int reelsCount,
            int[] anticipationIconIndex)
            :
            base(icons, soundsScene, nameConvention, animationName, 33)
        {
            _anticipationIcons = new Dictionary<int, AbstractNode[]>(reelsCount);
            _anticipationIconIndex = anticipationIconIndex;
            
            foreach (int index in _anticipationIconIndex)
            {
                for (int reelIndex = 0; reelIndex < reelsCount; reelIndex++)
                {
                    // The array for an icon index is created on its first reel and reused for the
                    // remaining reels. A repeated index in the list reuses the same array and
                    // rewrites its entries.
                    _anticipationIcons.TryGetValue(index, out AbstractNode[] items);

                    if (items == null)
                    {
                        items = new AbstractNode[reelsCount];
                        _anticipationIcons[index] = items;
                    }

                    items[reelIndex] = CreateWrap(icons, $"anticipation_{index}_{reelIndex}", animationName);
                }
            }
        }

        protected AbstractNode CreateWrap(AbstractNode icons, string id, string animationName)
        {
            ControlNode icon = icons.FindById<ControlNode>(id);
            // Returns null when no node has that id. The matching reel slot then stays null, and
            // GetIconInternal returns null for it.
            return icon != null ? WrapIcon(icon, animationName) : null;
        }

        protected override AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated)
        {
            // Animated requests always come from the default model, even for anticipation indices.
            if (animated)
                return base.GetIconInternal(reelIndex, iconIndex, animated);

            if (_anticipationIconIndex.Contains(iconIndex))
                return _anticipationIcons[iconIndex][reelIndex];

            return base.GetIconInternal(reelIndex, iconIndex, false);
        }
    }
    
    public class SeparateAnticipationIconModelComponent : IconModelComponent
    {
        protected override IIconModel CreateIconModel(Monosyne.Scene.V3.AbstractNode icons, Monosyne.Scene.V3.AbstractNode sounds)
        {
            return new SeparateAnticipationIconModel(icons, 
                sounds,
                CreateIconNameConvention(),
                string.Empty,
                Params.SlotColumns,
                GameEnvironment.GameConfig.AnticipationConfig.AnticipationIcons);
        }
    }
}
