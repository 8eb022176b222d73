/*
 * A single parameterless callback, matching the aggregator's OnWheelStop signature.
 */
namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts
{
    public interface IWheelStopable
    {
        void OnWheelStop();
    }
}
