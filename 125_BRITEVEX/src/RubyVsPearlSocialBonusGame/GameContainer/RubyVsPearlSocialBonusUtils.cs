/*
 * Converts between a flat index and a row and column pair on a grid ten columns wide.
 */
using System;

namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    public class RubyVsPearlSocialBonusUtils
    {
        public static Tuple<int, int> ConvertToPositionFromIndex(int index)
        {
            // For example, index 23 gives (2, 3); the tuple is ordered (y, x), while the reverse
            // method takes (x, y).
            var y = index / 10;
            var x = index - y * 10;

            return new Tuple<int, int>(y, x);
        }

        public static int ConvertToIndexFromPosition(int x, int y)
        {
            return y * 10 + x;
        }
    }
}
