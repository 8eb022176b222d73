/*
 * Shows cards history asynchronously within the given IViewContext.
 */
using SF.Common.UI;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.History.Command
{
    internal interface IShowHistoryCommand
    {
        Task Execute(IViewContext viewContext);
    }
}
