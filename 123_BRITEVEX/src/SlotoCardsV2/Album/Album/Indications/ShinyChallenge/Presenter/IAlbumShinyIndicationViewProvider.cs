/*
 * Resolves which shiny challenge indication view to use.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.View;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyChallenge.Presenter
{
	internal interface IAlbumShinyIndicationViewProvider
	{
		IAlbumShinyChallengeIndicationView ResolveView();
    }
}
