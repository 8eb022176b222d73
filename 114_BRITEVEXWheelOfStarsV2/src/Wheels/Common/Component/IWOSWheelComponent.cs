/*
 * Declares a wheel component in which InitializeWheel and Spin are awaited and resolve to Unit,
 * with Spin honouring a CancellationToken, while ScheduleStop is synchronous and takes an int
 * position.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Common.Component
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

    internal interface IWOSWheelComponent
    {
        Task<Unit> InitializeWheel(WheelModel wheelModel);
        Task<Unit> Spin(CancellationToken stopToken);
        void ScheduleStop(int position);
    }
}
