/*
 * Declares the asynchronous intro check, which receives the root controller and the current view
 * context.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Migration.Base.Command
{
    public interface ICheckMigrationIntroCommand
    {
        Task Execute(IControllerBase rootController, IViewContext viewContext);
    }
}
