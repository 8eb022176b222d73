/*
 * Supplies KissVampireIconModel as the icon model, with an empty animation name.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game305.Slot
{
    internal class KissVampireIconModelComponent : IconModelComponent
    {
        protected override IIconModel CreateIconModel(AbstractNode icons, AbstractNode sounds)
        {
            return new KissVampireIconModel(icons, sounds, CreateIconNameConvention(), string.Empty);
        }
    }
}
