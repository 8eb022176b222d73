/*
 * Two display states for the minigame hero: Idle and Action.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    public enum PuzzleMinigameHeroViewState
    {
        Idle,
        Action
    }
}
