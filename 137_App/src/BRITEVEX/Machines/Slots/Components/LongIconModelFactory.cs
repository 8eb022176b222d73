// Written from the program's callers: BRITEVEX.Machines.Slots.Components.LongIconModelFactory is used here but not held by this program.
// The icon model factory of machines with long icons (321): the default icon model over the icon and sound scenes for the
// given icon count, with the default icon names; a long icon's parts are the icons of their own ids.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.PickBonus;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class LongIconModelFactory : IIconModelFactory
    {
        private readonly int _iconsCount;

        public LongIconModelFactory(int iconsCount)
        {
            _iconsCount = iconsCount;
        }

        public IIconModel Create(List<Symbol> symbols, List<LongIcon> longIcons, AbstractNode icons, AbstractNode sounds) =>
            new DefaultIconModel(icons, sounds, IconModelFactoryUtils.CreateDefaultIconNameConvention(), maxIconsCount: _iconsCount);
    }
}
