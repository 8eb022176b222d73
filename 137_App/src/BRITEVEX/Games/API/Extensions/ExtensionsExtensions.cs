// Stand-in written from the program's callers: BRITEVEX.Games.API.Extensions.ExtensionsExtensions is used here but not held by this program.

namespace BRITEVEX.Games.API.Extensions
{
    public static partial class ExtensionsExtensions
    {
        public static bool CanLaunch(this global::BRITEVEX.Games.API.Games.IGamesRepository self, global::BRITEVEX.Games.API.Model.GameModel game) => default;
        public static global::BRITEVEX.Games.API.Model.GameLaunchSource ToGameLaunchSource(this global::BRITEVEX.Contracts.Arena.ArenaRoom self) => default;
    }
}
