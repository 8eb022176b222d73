/*
 * A single parameterless callback, matching the aggregator's OnWheelReset signature.
 */
namespace BRITEVEX.AnimationActions.SectorWheelRotationAnimation.Contracts
{
    public interface IWheelResetable
    {
        void OnWheelReset();
    }
}
