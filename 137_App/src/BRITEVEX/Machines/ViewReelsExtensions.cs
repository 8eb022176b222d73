// Written from the program's callers: the machines' walk over view reels (Foreach), which no file holds; it stands in
// BRITEVEX.Machines, the namespace its callers are in. The view reels are reel-major: reels[reel][line].
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines
{
    public static class ViewReelsExtensions
    {
        /// <summary>Calls the action with each cell's reel, line and icon, reel by reel.</summary>
        public static void Foreach(this List<List<int>> viewReels, Action<int, int, int> action)
        {
            for (var reel = 0; reel < viewReels.Count; reel++)
            {
                for (var line = 0; line < viewReels[reel].Count; line++)
                    action(reel, line, viewReels[reel][line]);
            }
        }
    }
}
