/*
 * Provides an intro check that ignores its arguments and finishes at once.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Migration.Base.Command
{
    public class CheckMigrationIntroStubCommand : ICheckMigrationIntroCommand
    {
        public Task Execute(IControllerBase rootController, IViewContext viewContext)
        {
            // An already-completed task lets callers await it without any work being scheduled.
            return Task.CompletedTask;
        }
    }
}
