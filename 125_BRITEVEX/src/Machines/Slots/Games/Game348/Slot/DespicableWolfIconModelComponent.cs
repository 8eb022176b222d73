/*
 * Creates this game's icon model with the configured reel count and an empty animation name, then
 * remaps ids. Id 114 takes static, animated and sound entries from 14. Ids 17, 23, 24 and 18
 * borrow static art from 11, 1, 13 and 12. Ids 13, 20, 23 and 24 share the sounds of 1.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Game348.Slot
{
    public class DespicableWolfIconModelComponent : DividedIconModelComponent
    {
        protected override IIconModel CreateIconModel(AbstractNode icons, AbstractNode sounds)
        {
            var model = new DespicableWolfIconModel(icons, sounds, CreateIconNameConvention(), string.Empty, GameEnvironment.ReelConfig.ReelCount);
            model.StaticIconsMapping[114] = 14;//transformed wild
            model.StaticIconsMapping[17] = 11;
            model.StaticIconsMapping[23] = 1;
            model.StaticIconsMapping[24] = 13;
            model.StaticIconsMapping[18] = 12;

            model.AnimatedIconsMapping[114] = 14;
            
            model.SoundsMapping[114] = 14;//wild
            model.SoundsMapping[13] = 1;
            model.SoundsMapping[20] = 1;
            model.SoundsMapping[23] = 1;
            model.SoundsMapping[24] = 1;

            return model;
        }
    }
}
