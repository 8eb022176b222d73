/*
 * Names the two skins the shiny indication can use.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Presenter
{
	public enum ShinyIndicationSkins
	{
		Default,
		SlotoShow
	}
}
