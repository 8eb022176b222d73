/*
 * Builds the icon model with special handling for icons 8 to 11. Each one is removed from the
 * animated icons, then re-added as a wrapped node when its scene node exists. The wrapped node's
 * main animation is replaced by a two-times repeat, and a second action, "repeated", is added for
 * the block-video loop.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Utils;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
// using ReelsEngine.Scene; (a namespace the program does not hold; nothing of it is used here)

namespace BRITEVEX.Machines.Slots.Games.Game305.Slot
{
    internal class KissVampireIconModel : DefaultIconModel
    {
        private readonly int[] _lowIcons = new[] { 8, 9, 10, 11 };

        public KissVampireIconModel(AbstractNode icons, AbstractNode soundsScene, IIconNameConvention nameConvention, string animationName)
            : base(icons, soundsScene, nameConvention, animationName, 33)
        {
            foreach (var index in _lowIcons)
            {
                AnimIcons.Remove(index);
                var icon = icons.FindById<AbstractNode>(nameConvention.GetName(index, true));
                if (icon == null)
                {
                    // An icon whose node is not found stays removed from AnimIcons.
                    continue;
                }

                var wrapper = WrapIcon((ContainerNode)icon);
                CollectLowIconsActions(wrapper, animationName);

                AnimIcons.Add(index, wrapper);
            }
        }

        private void CollectLowIconsActions(ControlNode icon, string animName)
        {
            var anim = icon.CollectParallelAction(animName);
            icon.Actions.Remove(animName);
            // The main action now plays the collected animation twice; "repeated" wraps the same
            // action with a count of 0 and is started and stopped by KissVampireActionPlanBuilder.
            icon.Actions.Add(animName, new RepeatInterval(anim, 2));
            icon.Actions.Add("repeated", new RepeatInterval(anim, 0));
        }
    }
}
