/*
 * Execute is awaitable and takes the view context plus the auto-close flag.
 */
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Command
{
    public interface IOpenBingoBoardCommand
    {
        Task Execute(IViewContext viewContext, bool allowAutoClose);
    }
}
