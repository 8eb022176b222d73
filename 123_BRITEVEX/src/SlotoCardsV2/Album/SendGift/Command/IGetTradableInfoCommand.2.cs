using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.API.Tradable;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    /// <summary>
    /// Fetches tradable album info, optionally with card details.
    /// </summary>
    internal interface IGetTradableInfoCommand
    {
        Task<TradableAlbumInfo[]> Execute(bool withCardsInfo);
    }
}
