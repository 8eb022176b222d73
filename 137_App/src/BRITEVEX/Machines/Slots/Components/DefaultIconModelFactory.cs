// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.DefaultIconModelFactory is used here but not held by this program.
// Builds the default icon model over the icon and sound scenes with the default icon names, as the icon model
// component does when no factory is set, for the machine's icon count.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.PickBonus;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class DefaultIconModelFactory : IIconModelFactory
    {
        private readonly int _iconCount;

        public DefaultIconModelFactory(int iconCount)
        {
            _iconCount = iconCount;
        }

        public IIconModel Create(List<Symbol> symbols, List<LongIcon> longIcons, AbstractNode icons, AbstractNode sounds) =>
            new DefaultIconModel(icons, sounds, IconModelFactoryUtils.CreateDefaultIconNameConvention(), maxIconsCount: _iconCount);
    }
}
