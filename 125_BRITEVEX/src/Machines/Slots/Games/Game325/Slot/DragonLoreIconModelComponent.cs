/*
 * Builds a DragonLoreFreeFallIconModel from the icon and sound nodes, the name convention, the
 * slot's scatter and wild icons, and the animation names anim1 and anim0.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game325.Slot
{
    internal class DragonLoreIconModelComponent : DividedIconModelComponent
    {
        protected override IIconModel CreateIconModel(AbstractNode icons, AbstractNode sounds)
        {
            return new DragonLoreFreeFallIconModel(icons, sounds, CreateIconNameConvention(), Params.ScatterIcons, Params.WildIcons, new[] { "anim1", "anim0" });
        }
    }
}
