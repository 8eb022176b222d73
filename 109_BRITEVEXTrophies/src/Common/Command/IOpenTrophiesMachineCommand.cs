/*
 * Contract for an asynchronous command that opens the trophy machine within a view context.
 */
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.Trophies.Common.Command
{
    public interface IOpenTrophiesMachineCommand
    {
        Task Execute(IViewContext context);
    }
}
