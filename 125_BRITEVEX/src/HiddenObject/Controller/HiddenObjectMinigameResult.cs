/*
 * Minigame outcomes; Interrupted is the zero default and None comes last, so a default value is
 * not None.
 */
namespace BRITEVEX.HiddenObject.Controller {
    public enum HiddenObjectMinigameResult {
        Interrupted,
        Success,
        Finished,
        Error,
        ShowOffer,
        None
    }
}
