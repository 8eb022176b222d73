/*
 * Declares a single synchronous query that takes no parameters and returns a bool.
 */
namespace BRITEVEX.WheelOfStarsV2.Recovery.Interactor
{
    internal interface IRecoveryInteractor
    {
        bool GetGameFinished();
    }
}
