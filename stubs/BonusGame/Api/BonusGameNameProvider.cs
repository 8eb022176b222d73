// Stand-in for the bonus game library's game names (BonusGame.Api.BonusGameNameProvider): the shown name of a bonus
// game by its type; the library is not in the tree, so no type has a known name.
using System.Collections.Generic;

namespace BonusGame.Api
{
    public static class BonusGameNameProvider
    {
        private static readonly Dictionary<string, string> Names = new Dictionary<string, string>();

        public static bool TryGetNameByType(string gameType, out string name)
        {
            name = null;
            return gameType != null && Names.TryGetValue(gameType, out name);
        }
    }
}
