// Stand-in for the reel engine's wild enumerator (ReelsEngine.BaseWildEnumerator): a wild icon spans WildSize rows; an
// icon's position is its row within the run of the same icon above it on the reel (modulo the wild's size).
using System.Collections.Generic;

namespace ReelsEngine
{
    public class BaseWildEnumerator : IWildEnumerator
    {
        public BaseWildEnumerator() : this(1)
        {
        }

        public BaseWildEnumerator(int wildSize)
        {
            WildSize = wildSize;
        }

        public int WildSize { get; set; }

        public virtual int GetIconIndex(int icon, int reel, int line, List<List<int>> viewReels) => icon;

        public virtual int GetIconPosition(int icon, int reel, int line, List<List<int>> viewReels)
        {
            var above = 0;
            for (var row = line - 1; row >= 0 && viewReels[reel][row] == icon; row--)
                above++;
            return WildSize > 0 ? above % WildSize : 0;
        }
    }
}
