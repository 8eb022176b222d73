using BRITEVEX.TimeMachine.Api;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Components.TimeMachine
{
    /// <summary>
    /// Time Machine actions the slot can call; both open methods show the same offers popup, one
    /// waits for a model and one does not.
    /// </summary>
    public interface ITimeMachineSlotComponent
    {
        /// <summary>
        /// Open the popup with information about all available offers of TimeMachine
        /// </summary>
        Task<TimeMachineModel> OpenTimeMachineWithResult(TriggerType triggerType);

        /// <summary>
        /// Open the popup with information about all available offers of TimeMachine
        /// </summary>
        void OpenTimeMachine(TriggerType triggerType);

        /// <summary>
        /// Get actual state of Time Machine, take new information from server
        /// </summary>
        Task<TimeMachineModel> GetTimeMachineState();

        /// <summary>
        /// Notify TM system that payment was canceled
        /// </summary>
        void CancelPayment(TimeMachinePaymentInfo paymentInfo);
    }
}
