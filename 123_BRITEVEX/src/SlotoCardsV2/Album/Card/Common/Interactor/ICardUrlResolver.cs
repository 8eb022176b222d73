/*
 * Turns a URL template into URLs for big or small card images, puzzle images, or big or small mask
 * images.
 */
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor
{
    interface ICardUrlResolver
    {
        string GetBigCardImageUrl(string template);
        string GetSmallCardImageUrl(string template);
        string GetPuzzleImageUrl(string template);
        string GetBigMaskImageUrl(string template);
        string GetSmallMaskImageUrl(string template);
    }
}
