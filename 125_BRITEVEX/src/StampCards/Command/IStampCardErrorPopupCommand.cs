/*
 * Command contract that runs asynchronously in a view context and takes a stop token.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.StampCards.Command
{
    public interface IStampCardErrorPopupCommand
    {
        Task Execute(IViewContext viewContext, CancellationToken stopToken);
    }
}
