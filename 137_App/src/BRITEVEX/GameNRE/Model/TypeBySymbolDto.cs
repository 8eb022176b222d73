// The fake reels' replace-by-type data (BRITEVEX.GameNRE.Model.TypeBySymbolDto), written from its callers (machine 503's
// mystery builder fills it; the replace-by-type rule reads it): the icon id that replaces the symbols of each type.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;

namespace BRITEVEX.GameNRE.Model
{
    public partial class TypeBySymbolDto
    {
        public Dictionary<SymbolTypes, int> OldToNewIdsMap { get; } = new Dictionary<SymbolTypes, int>();
    }
}
