/*
 * Resolves the history popup background URL synchronously, taking no inputs.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor
{
    internal interface ICardsHistoryUrlResolver
    {
        string GetBacksroundUrl();
    }
}
