/*
 * Carries a URL reply over the event bus as a dictionary with one "Url" entry. Deserialize reads
 * it back by direct cast, so a null value gives a null Url and a non-string value throws.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.Trophies.Contracts
{
    public class GetSagaMachineUrlResponse : IFastDeserializable, IFastSerializable
    {
		public string Url;

		public void Deserialize(IDictionary<string, object> data)
		{
			Url = (string)data["Url"];
		}

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "Url", Url }
            };
        }
    }
}
