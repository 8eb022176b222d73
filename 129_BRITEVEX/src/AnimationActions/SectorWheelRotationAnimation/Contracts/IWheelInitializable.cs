/*
 * A single parameterless callback, matching the aggregator's OnWheelInit signature.
 */
namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts
{
    public interface IWheelInitializable
    {
        void OnWheelInit();
    }
}
