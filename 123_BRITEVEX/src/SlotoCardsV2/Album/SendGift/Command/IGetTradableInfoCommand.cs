/*
 * Contract returning tradable albums, with per-card counts when withCardsInfo is true.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.API.Tradable;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    internal interface IGetTradableInfoCommand
    {
        Task<TradableAlbumInfo[]> Execute(bool withCardsInfo);
    }
}
