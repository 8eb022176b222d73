/*
 * Supplies the game's icon model, built from the icon and sound nodes with the slot parameters, a
 * fresh name convention and the animation names anim1 then anim0.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game298.Slot
{
    internal class CrystalSpellsIconModelComponent : IconModelComponent
    {
        protected override IIconModel CreateIconModel(AbstractNode icons, AbstractNode sounds)
        {
            return new CrystalSpellsIconModel(icons, sounds, Params, CreateIconNameConvention(), "anim1", "anim0");
        }
    }
}
