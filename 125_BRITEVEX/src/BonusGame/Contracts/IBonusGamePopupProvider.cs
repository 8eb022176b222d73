/*
 * Shows a popup in a view context, passing untyped data and a cancellation token.
 */
namespace BRITEVEX.BonusGame.Contracts
{
    using System.Threading;
    using System.Threading.Tasks;
    using SF.Common.UI;

    public interface IBonusGamePopupProvider
    {
        Task Show(IViewContext viewContext, CancellationToken token, object data);
    }
}
