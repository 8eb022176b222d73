/*
 * Turns one games brief-info DTO into an array of WildCardGameBriefInfo models for the interactor
 * layer.
 */
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Interactor
{
	interface IWildCardBriefModelsBuilder
	{
		WildCardGameBriefInfo[] Build(WildCardGamesBriefInfoDto dto);
	}

}
