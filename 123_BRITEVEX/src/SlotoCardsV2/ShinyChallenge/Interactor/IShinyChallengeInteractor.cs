/*
 * Shiny challenge interactor: it checks whether cards-received arguments support shiny collection
 * and initializes from them asynchronously. It exposes the regular and shiny album ids and the
 * count of new shiny cards. It also checks asynchronously whether a regular album is archived.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.ShinyChallenge.Interactor
{
    internal interface IShinyChallengeInteractor
    {
        bool IsShinyCollectionSupported(CardsReceivedEventArgs cardsReceivedEventArgs);
        Task<Unit> Initialize(CardsReceivedEventArgs cardsReceivedEventArgs, CancellationToken stopToken);
        int GetRegularAlbumId();
        int GetShinyAlbumId();
        int GetNewShinyCardsAmount();
        Task<bool> IsAlbumArchived(int regularAlbumId, CancellationToken cancellationToken);
    }
}
