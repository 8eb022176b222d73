/*
 * Holds a single settable flag that records whether received-cards assets have been loaded. It has
 * no other state or logic.
 */
using EventBus;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.EventBus;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Storage
{
    internal class CardsReceivedLoadingStateStorage : ICardsReceivedLoadingStateStorageMutable
    {
        public bool AssetsLoaded { get; set; }
    }
}
