/*
 * Builds the tutorial page URLs for an album; pageCount defaults to three.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor
{
    internal interface ITutorialUrlResolver
    {
        string[] GetTutorialUrls(int albumId, int pageCount = 3);
    }
}
