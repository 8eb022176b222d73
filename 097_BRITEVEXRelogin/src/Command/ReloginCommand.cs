/*
 * Handles a relogin bus command by passing its Source to the injected executor. Any exception from
 * the executor is logged and swallowed, so a failed relogin does not fault ProcessCommand.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Relogin.API;
using BRITEVEX.Relogin.API.Events;
using XLog;

namespace BRITEVEX.Relogin.Command
{
    public class ReloginCommand : EventBusCommand<ReloginCommandParams>
    {
        private readonly IReloginExecutor _reloginExecutor;

        private static readonly Logger Log = LogManager.Default.GetLogger("ReloginCommand");

        public ReloginCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IReloginExecutor reloginExecutor)
            : base(responseWithTopic, busService)
        {
            _reloginExecutor = reloginExecutor;
        }

        protected override async Task ProcessCommand(ReloginCommandParams param)
        {
            try
            {
                // The await sits inside the try so that failures raised after the first suspension
                // still reach the catch, not just synchronous ones.
                await _reloginExecutor.Execute(param.Source);
            }
            catch (System.Exception e)
            {
                Log.Error("Failed to relogin", e);
            }
        }
    }
}
