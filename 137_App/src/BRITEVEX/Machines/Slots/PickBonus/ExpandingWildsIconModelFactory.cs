// Written from the program's callers: BRITEVEX.Machines.Slots.PickBonus.ExpandingWildsIconModelFactory is used here but not held by this program.
// Builds the expanding wilds icon model for the machine's wild ids and row count over the icon and sound scenes. The
// icon names are the default ones ("icon_N", "anim_N"); the loop and expand node, sound and action names are not shown by
// any caller and are guessed here ("wild_loop_N", "wild_expand_N_ROW", "wild_expand_N", "loop", "expand").
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.ExpandingWilds;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.PickBonus
{
    public partial class ExpandingWildsIconModelFactory : IIconModelFactory
    {
        private readonly int[] _wilds;
        private readonly int _slotRows;

        public ExpandingWildsIconModelFactory(int[] wilds, int slotRows)
        {
            _wilds = wilds ?? new int[0];
            _slotRows = slotRows;
        }

        public IIconModel Create(List<Symbol> symbols, List<LongIcon> longIcons, AbstractNode icons, AbstractNode sounds) =>
            new ExpandingWildsIconModel((ContainerNode)icons, (ContainerNode)sounds,
                new ExpandingWildsIconNameConvention("icon_{0}", "anim_{0}", "wild_loop_{0}", "wild_expand_{0}_{1}", "wild_expand_{0}", "loop", "expand"),
                string.Empty, _wilds, _slotRows, symbols);
    }
}
