/*
 * Declares creation of a given number of reels inside a disposable holder.
 */
namespace BRITEVEX.AceMachine.Reel.View.Factory
{
    public interface IAceMachineReelFactory
    {
        IAceMachineReelViews CreateReels(int count);
    }
}
