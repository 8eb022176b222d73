/*
 * Sends a request for the reward page into the clan arena with Chests navigation. It first checks
 * that the controller is alive. It then checks the view context, which is the given one or, when
 * that is null, the controller's own. Only when both are alive does it run
 * IOpenClanArenaInternalCommand in a child of that context. A failed check logs an error and
 * returns an already completed task, so awaiting callers continue without opening anything.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.Clans.Arena.Navigation;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.RewardPage.Command
{
    public class PrepareAndOpenClanRewardCommand : IPrepareAndOpenClanRewardCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PrepareAndOpenClanRewardCommand));

        private readonly IOpenClanArenaInternalCommand _openClanArenaInternalCommand;

        public PrepareAndOpenClanRewardCommand(IOpenClanArenaInternalCommand openClanArenaInternalCommand)
        {
            _openClanArenaInternalCommand = openClanArenaInternalCommand;
        }

        public Task Execute(ControllerBase controller, IViewContext viewContext)
        {
            if (!controller.IsAlive())
            {
                Log.Error($"{nameof(PrepareAndOpenClanRewardCommand)}: It is not possible to execute the command " +
                          $"because the controller {controller.GetType().Name} is not alive");
                return Task.CompletedTask;
            }

            var context = viewContext ?? controller.ViewContext;
            if (!context.IsAlive)
            {
                Log.Error($"{nameof(PrepareAndOpenClanRewardCommand)}: It is not possible to execute the command " +
                          $"because the viewContext {context.Id} is not alive");
                return Task.CompletedTask;
            }

            // The child context is created only after the liveness checks, so a dead context never
            // gets a new child here.
            return _openClanArenaInternalCommand.Execute(controller, ClanNavigationType.Chests, context.CreateChild());
        }
    }
}
