/*
 * Declares a cancellable command that shows the oops popup in a view context.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.Clans.Arena.Commands
{
    public interface IShowOopsPopupCommand
    {
        Task Execute(IViewContext viewContext, CancellationToken stopToken);
    }
}
