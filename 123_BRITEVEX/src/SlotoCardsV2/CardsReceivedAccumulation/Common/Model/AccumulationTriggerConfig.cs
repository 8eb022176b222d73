/*
 * Immutable pairing of a cards trigger type string with an accumulation position, both fixed in
 * the constructor.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Api.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Model
{
    internal class AccumulationTriggerConfig
    {
        public AccumulationTriggerConfig(string cardsTriggerType, CardsReceivedAccumulationPosition position)
        {
            CardsTriggerType = cardsTriggerType;
            Position = position;
        }

        public string CardsTriggerType { get; }
        public CardsReceivedAccumulationPosition Position { get; }
    }
}
