/*
 * Exposes a read-only bool flag and a synchronous getter that returns an int array of wheel ids.
 */
namespace BRITEVEX.WheelOfStarsV2.Root.Interactor
{
    internal interface IRecoveryGameFlowInteractor
    {
        bool StartFromWheelsScreen { get; }
        
        int[] GetWheelIds();
    }
}
