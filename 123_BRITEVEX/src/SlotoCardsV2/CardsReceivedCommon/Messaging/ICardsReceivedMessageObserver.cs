/*
 * Raises CardsReceived for incoming messages after being set up with a minimum album and either
 * supported or excluded trigger types. Deinitialize tears it down.
 */
using System;

using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging
{
    interface ICardsReceivedMessageObserver
    {
        /// <summary>
        /// A Func event returns a bool, and with several subscribers the raiser gets only the last
        /// handler's result unless it walks the invocation list.
        /// </summary>
        event Func<CardsReceivedMessage, bool> CardsReceived;

        void InitializeWithSupportedTriggerTypes(int minimumSupportedAlbum, string[] supportedTriggerTypes);
        void InitializeWithNotSupportedTriggerTypes(int minimumSupportedAlbum, params string[] notSupportedTriggerTypes);
        void Deinitialize();
    }

}
