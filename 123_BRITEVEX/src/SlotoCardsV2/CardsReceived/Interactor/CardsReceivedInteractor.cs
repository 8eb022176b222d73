/*
 * Passes a received-cards event straight to the injected affected-cards loader and returns the
 * loader's task unchanged, with no caching, filtering or error handling of its own.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Interactor
{
    public class CardsReceivedInteractor : ICardsReceivedInteractor
    {
        readonly IAffectedCardsLoader _affectedCardsLoader;

        public CardsReceivedInteractor(IAffectedCardsLoader affectedCardsLoader)
        {
            _affectedCardsLoader = affectedCardsLoader;
        }

        /// <summary>
        /// CardsReceivedPresenter awaits this before opening the popup, so whatever the loader
        /// yields becomes the popup's card list.
        /// </summary>
        public Task<IEnumerable<CardState>> GetAffectedCards(CardsReceivedEventArgs eventArgs)
        {
            return _affectedCardsLoader.GetAffectedCards(eventArgs);
        }

    }
}
