/*
 * Creates the game's icon model, passing the explode animation name before the regular one, along
 * with whatever per-reel icon settings PerReelIcons holds when CreateIconModel runs.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using ReelsEngine;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    class PearlIslandIconModelComponent : DividedIconModelComponent
    {
        public PerReelIconParam[] PerReelIcons;

        protected override IIconModel CreateIconModel(AbstractNode icons, AbstractNode sounds)
        {
            return new PearlIslandFreeFallPerReelIconModel(icons, sounds, CreateIconNameConvention(),
                new[] { PearlISlandConstants.ExplodeAnimationName, PearlISlandConstants.AnimationName }, PerReelIcons);
        }
    }
}
