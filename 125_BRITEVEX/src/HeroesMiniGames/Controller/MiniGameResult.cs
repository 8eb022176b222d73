/*
 * Mini-game outcome; Success is the zero default, so an unset value reads as Success.
 */
namespace BRITEVEX.HeroesMiniGames.Controller {
    public enum MiniGameResult {
        Success,
        Interrupted
    }
}
