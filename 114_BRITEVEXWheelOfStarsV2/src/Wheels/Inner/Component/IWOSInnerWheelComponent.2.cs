namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.Component
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using BRITEVEX.WheelOfStarsV2.Wheels.Common.Component;

    /// <summary>
    /// Adds the inner wheel's intro, enable switch and superstar handling to the shared wheel
    /// contract.
    /// </summary>
    internal interface IWOSInnerWheelComponent : IWOSWheelComponent
    {
        Task<Unit> ShowStartInnerWheelAnim(CancellationToken cancellationToken);
        void SetInnerWheelEnabled(bool value);
        /// <summary>
        /// Shows the winning wedge without animating, for example when state is restored.
        /// </summary>
        void SetWinningWedgeImmediate(int position);
        Task<Unit> HideSuperstar();
    }
}
