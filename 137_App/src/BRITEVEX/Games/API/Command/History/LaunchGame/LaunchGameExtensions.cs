// Stand-in written from the program's callers: BRITEVEX.Games.API.Command.History.LaunchGame.LaunchGameExtensions is used here but not held by this program.

namespace BRITEVEX.Games.API.Command.History.LaunchGame
{
    public static partial class LaunchGameExtensions
    {
        public static void WaitForResult(this global::SF.Common.Controllers.Infra.IControllerBase self, dynamic result, global::System.Func<global::BRITEVEX.Jackpot.Controller.JackpotMinigameResult, global::System.Threading.Tasks.Task> onJackpotMiniGameResult) { }
    }
}
