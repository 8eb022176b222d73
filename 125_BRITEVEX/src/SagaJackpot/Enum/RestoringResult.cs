/*
 * Six outcomes of restoring jackpot games, including the cases where nothing is needed, where it
 * is cancelled and where it is only partly done.
 */
namespace BRITEVEX.SagaJackpot.Enum
{
    public enum RestoringResult
    {
        NoGamesForRestoring,
        NotAllGamesRestored,
        CancellationRequestedDuringRestoring,
        AllGamesRestored,
        NoActiveJackpotInstance,
        RestoringIsNotNeeded
    }
}
