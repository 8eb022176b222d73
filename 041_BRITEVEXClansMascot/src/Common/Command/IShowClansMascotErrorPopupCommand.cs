/*
 * Shows an error popup in the given view context; awaitable and cancellable.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.ClansMascot.Common.Command
{
    public interface IShowClansMascotErrorPopupCommand
    {
        Task Execute(IViewContext viewContext, CancellationToken stopToken);
    }
}
