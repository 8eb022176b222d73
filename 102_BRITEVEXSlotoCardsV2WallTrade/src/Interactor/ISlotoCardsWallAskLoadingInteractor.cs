/*
 * Loads the popup resource under a stop token and reports success.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Interactor
{
    public interface ISlotoCardsWallAskLoadingInteractor
    {
        Task<bool> LoadPopupResource(CancellationToken stopToken);
    }
}
