/*
 * Payload for the lobby icon event, holding the remaining expiration time in milliseconds under
 * the key ExpirationTime in both directions.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Snakes.Contracts
{
	public class SnakesLobbyIconData : IFastDeserializable, IFastSerializable
	{
		public long ExpirationTime;
		
		public void Deserialize(IDictionary<string, object> data)
		{
			// The unboxing cast succeeds only for a boxed long; an int or a double stored here
			// throws.
			ExpirationTime = (long) data["ExpirationTime"];
		}

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{"ExpirationTime", ExpirationTime}
			};
		}
	}
}
