/*
 * Command contract that shows feature info in a view context, stoppable by token.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.StampCards.FeatureInfo.Command
{
    public interface IStampCardsShowFeatureInfoCommand
    {
        Task Execute(IViewContext context, CancellationToken stopToken);
    }
}
