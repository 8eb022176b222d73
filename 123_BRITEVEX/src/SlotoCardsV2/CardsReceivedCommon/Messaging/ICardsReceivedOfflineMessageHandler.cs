/*
 * Handles offline cards received messages through one async method returning Unit. The method name
 * is spelled Hanle.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging
{
    interface ICardsReceivedOfflineMessageHandler
    {
        System.Threading.Tasks.Task<Monosyne.Unit> HanleOfflineMessages();
    }
}
