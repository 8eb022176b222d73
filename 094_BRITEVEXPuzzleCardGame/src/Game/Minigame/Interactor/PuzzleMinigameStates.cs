/*
 * Names the six minigame states, from Intro to Reward.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    public enum PuzzleMinigameStates
    {
        Intro,
        Picks,
        Shuffle,
        OutOfPicks,
        Complete,
        Reward
    }
}
