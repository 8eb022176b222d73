// Written from the program's callers (machine 480's constants and its joining-expanding-wild replacers): the joining expanding
// wild settings of a group of game fields, which no file holds: the expanding wild's icon map and the game fields it applies to.
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ExpandingWild
{
    public class JoiningExpandingWildConfig
    {
        public Dictionary<int, int> ExpandingWildConfig { get; set; }

        public int[] GameFields { get; set; }
    }
}
