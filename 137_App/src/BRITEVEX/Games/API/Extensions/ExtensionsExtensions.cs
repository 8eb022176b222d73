// Written from the program's callers: BRITEVEX.Games.API.Extensions.ExtensionsExtensions, the games' helpers 125's jackpot restore
// uses: whether a game can be launched (the repository holds it and the app needs no update for it), and the launch source of a
// game opened from a lobby room (the arena).

namespace BRITEVEX.Games.API.Extensions
{
    public static class ExtensionsExtensions
    {
        public static bool CanLaunch(this global::BRITEVEX.Games.API.Games.IGamesRepository self, global::BRITEVEX.Games.API.Model.GameModel game) =>
            game != null && self.GetById(game.GameId) != null && !game.AppUpdateRequired;

        public static global::BRITEVEX.Games.API.Model.GameLaunchSource ToGameLaunchSource(this global::BRITEVEX.Contracts.Arena.ArenaRoom self) =>
            global::BRITEVEX.Games.API.Model.GameLaunchSource.Arena;
    }
}
