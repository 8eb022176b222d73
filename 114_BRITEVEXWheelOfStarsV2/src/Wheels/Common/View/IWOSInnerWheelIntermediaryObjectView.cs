/*
 * Declares a view that takes its position from a given ControlNode.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Common.View
{
    using Monosyne.Scene.V3;

    public interface IWOSInnerWheelIntermediaryObjectView
    {
        void SetPosition(ControlNode nodeWithPosition);
    }
}
