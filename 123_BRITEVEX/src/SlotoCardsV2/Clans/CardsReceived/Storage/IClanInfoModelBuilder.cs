/*
 * Maps a clan info response DTO to a ClanInfoModel.
 */
using BRITEVEX.SlotoCardsV2.Contracts;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Storage
{
    public interface IClanInfoModelBuilder
    {
        ClanInfoModel Create(ClanInfoResponseDto clanInfoResponseDto);
    }
}
