/*
 * Carries an array of total bet values as a field-name-keyed dictionary for the event bus.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Monosyne.Ext;

namespace BRITEVEX.SagaJackpot.Contracts
{
    public class AvailableTotalBetsDto : IFastSerializable, IFastDeserializable
    {
        public double[] TotalBets;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The entry must be present and already a double[]; otherwise the indexer or the cast
            // throws.
            TotalBets = (double[])data[nameof(TotalBets)];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(TotalBets), TotalBets}
            };
        }
    }
}
