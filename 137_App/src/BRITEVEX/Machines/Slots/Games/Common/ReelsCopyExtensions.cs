// Written from the program's callers (the cash slots' state machines and animations, the MAAS silver-lion machine), which copy view
// reels with an extension no file holds: a copy of each reel, made by the reels probe; visible to every program namespace.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX
{
    public static class ReelsCopyExtensions
    {
        public static List<List<int>> CopyReels(this List<List<int>> reels) => ReelsProbe.CopyReels(reels);
    }
}
