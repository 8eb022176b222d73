/*
 * Builds one WildCardGameFullInfo from a full-game DTO, combined with the AlbumState that the
 * caller supplies.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Interactor
{
	interface IWildCardFullModelBuilder
	{
		WildCardGameFullInfo Build(WildCardGameFullDto dto, AlbumState albumState);
	}
}
