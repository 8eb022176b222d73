// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.SymbolIconModelFactory is used here but not held by this program.
// The multi-engine machines' icon model factory: the default icon model over the icon and sound scenes for the machine's
// icon count (33 unless given), named by the given convention or the default one.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.PickBonus;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys
{
    public partial class SymbolIconModelFactory : IIconModelFactory
    {
        private readonly int _maxIconsCount;
        private readonly IIconNameConvention _nameConvention;

        public SymbolIconModelFactory() : this(33) { }

        public SymbolIconModelFactory(int maxIconsCount, int startIconIndexExceptScatter = 0, IIconNameConvention nameConvention = null)
        {
            _maxIconsCount = maxIconsCount;
            StartIconIndexExceptScatter = startIconIndexExceptScatter;
            _nameConvention = nameConvention ?? IconModelFactoryUtils.CreateDefaultIconNameConvention();
        }

        public SymbolIconModelFactory(int maxIconsCount, int startIconIndexExceptScatter, string staticIconsName, string animatedIconsName)
            : this(maxIconsCount, startIconIndexExceptScatter, new DefaultIconNameConvention(staticIconsName, animatedIconsName))
        {
        }

        /// <summary>The first icon index that is not a scatter.</summary>
        public int StartIconIndexExceptScatter { get; }

        public IIconModel Create(List<Symbol> symbols, List<LongIcon> longIcons, AbstractNode icons, AbstractNode sounds) =>
            new DefaultIconModel(icons, sounds, _nameConvention, maxIconsCount: _maxIconsCount);
    }
}
