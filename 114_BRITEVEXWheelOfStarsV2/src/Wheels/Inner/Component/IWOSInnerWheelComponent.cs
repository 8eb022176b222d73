using BRITEVEX.WheelOfStarsV2.Wheels.Common.Component;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.Component
{
    /// <summary>
    /// The inner wheel variant of the shared wheel component contract.
    /// </summary>
    internal interface IWOSInnerWheelComponent : IWOSWheelComponent
    {
    }
}
