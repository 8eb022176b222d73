// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.SymbolIconModel is used here but not held by this program.
// The icon model over a machine's symbols: the icons of the icon scene named by the convention, one for each icon index
// up to the highest symbol's (33 icons when no symbols are given). The animation name is stored only.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.ExpandingWilds;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public partial class SymbolIconModel : AbstractIconModel
    {
        private const int DefaultIconsCount = 33;

        public SymbolIconModel(ContainerNode icons, ContainerNode sounds, IExpandingWildNameConvention nameConvention, List<Symbol> symbols, string animationName)
            : base(icons, sounds, nameConvention, new[] { animationName }, IconsCountOf(symbols), 0)
        {
        }

        private static int IconsCountOf(List<Symbol> symbols) =>
            symbols == null || symbols.Count == 0 ? DefaultIconsCount : System.Math.Max(DefaultIconsCount, symbols.Max(s => s.Index) + 1);
    }
}
