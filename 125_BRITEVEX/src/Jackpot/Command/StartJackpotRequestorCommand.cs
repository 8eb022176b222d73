/*
 * Two event-bus commands control the shared JackpotRequestorManager. The start command hands its
 * float parameter to StartNew, and the stop command ignores its parameter and calls Stop. Both
 * finish synchronously and never assign Result.
 */
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.Jackpot.Extensions;

namespace BRITEVEX.Jackpot.Command
{
    public class StartJackpotRequestorCommand : EventBusCommand<float>
    {
        private readonly JackpotRequestorManager _jackpotRequestorManager;

        public StartJackpotRequestorCommand(ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            JackpotRequestorManager jackpotRequestorManager)
            : base(responseWithTopic, busService)
        {
            _jackpotRequestorManager = jackpotRequestorManager;
        }

        protected override Task ProcessCommand(float param)
        {
            // The float reaches StartNew unchanged.
            _jackpotRequestorManager.StartNew(param);
            return TaskUtils.CompletedTask;
        }
    }
    
    public class StopJackpotRequestorCommand : EventBusCommand<object>
    {
        private readonly JackpotRequestorManager _jackpotRequestorManager;

        public StopJackpotRequestorCommand(ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            JackpotRequestorManager jackpotRequestorManager)
            : base(responseWithTopic, busService)
        {
            _jackpotRequestorManager = jackpotRequestorManager;
        }

        protected override Task ProcessCommand(object param)
        {
            // The parameter is not read, so any value, null included, triggers Stop.
            _jackpotRequestorManager.Stop();
            return TaskUtils.CompletedTask;
        }
    }
}
