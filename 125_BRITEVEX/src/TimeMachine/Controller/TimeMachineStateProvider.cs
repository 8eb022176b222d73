/*
 * Wraps the state queries and the countdown timer for one machine. Each GetTimeMachineState call
 * stores the trigger, fetches the model from the service, adds to it the change in battery
 * progress since the last counted query, and sets the timer to the model's current time.
 * Initialize starts the timer for a valid first model, and Dispose stops and disposes it once.
 */
using System.Threading.Tasks;
using BRITEVEX.TimeMachine.Api;
using BRITEVEX.TimeMachine.Service;
using BRITEVEX.TimeMachine.Timer.Contracts;

namespace BRITEVEX.TimeMachine.Controller
{
    public class TimeMachineStateProvider : System.IDisposable
    {
        /// <summary>
        /// Callers supply only the machine id; the service and timer come from whoever builds this
        /// delegate.
        /// </summary>
        public delegate TimeMachineStateProvider Factory(int machineId);

        private readonly ITimeMachineService _timeMachineService;

        private bool _isDisposed;
        /// <summary>
        /// This is the battery progress baseline, set on Init and advanced by every trigger except
        /// SlotActivities.
        /// </summary>
        private int _oldProgress;


        public TimeMachineStateProvider(int machineId, ITimeMachineService timeMachineService, ITimeMachineTimer timer)
        {
            MachineId = machineId;
            _timeMachineService = timeMachineService;

            Timer = timer;
        }


        public ITimeMachineTimer Timer { get; }

        public int MachineId { get; }

        public TriggerType TriggerType { get; set; }


        public async Task<TimeMachineModel> GetTimeMachineState(TriggerType triggerType)
        {
            TriggerType = triggerType;
            // The service's second argument is true only when the trigger is exactly Init, not
            // when Init is combined with other flags.
            var model = await _timeMachineService.GetTimeMachineState(MachineId, triggerType == TriggerType.Init);
            HandleStateChange(model, triggerType);
            Timer.SetTime(model.TimerCurrent);
            return model;
        }

        public void Dispose()
        {
            // The flag makes repeated Dispose calls do nothing after the first one.
            if (_isDisposed)
                return;

            Timer?.Stop();
            Timer?.Dispose();

            _isDisposed = true;
        }

        public void Initialize(TimeMachineModel state)
        {
            if (state.IsValid)
            {
                Timer.SetTime(state.TimerCurrent);
                Timer.Start();
            }
        }

        private void HandleStateChange(TimeMachineModel state, TriggerType triggerType)
        {
            // The comparisons use exact equality, so a combined trigger such as SlotActivities |
            // Refresh takes the delta path below.
            if (triggerType == TriggerType.SlotActivities)
                return;

            if (triggerType == TriggerType.Init)
            {
                _oldProgress = state.BatteryProgress;
                return;
            }

            // For example, a baseline of 40 and a new progress of 55 give a delta of 15, and the
            // baseline becomes 55.
            state.BatteryProgressDelta = state.BatteryProgress - _oldProgress;
            state.TriggerType = triggerType;
            _oldProgress = state.BatteryProgress;
        }
    }
}
