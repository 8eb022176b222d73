/*
 * Internal analytics hook that records a minigame activation with its source and game type.
 */
namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor
{
    internal interface IHeroGameAnalytics
    {
        void TrackPuzzleMiniGameActivation(string source, string gameType);
    }
}
