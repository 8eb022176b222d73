/*
 * Exposes the album name, its sets and whether any have missed cards, and sends an ask for one
 * item id, reporting success.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.WallTrade.Model;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Interactor
{
    public interface ISlotoCardsWallAskPopupInteractor
    {
        bool HasSetsWithMissedCards { get; }
        string AlbumName { get; }
        SlotoCardsWallAskSetModel[] Sets { get; }
        Task<bool> AskSafe(int itemId);
    }
}
