/*
 * Describes one box by guid and type, read from and written to event bus dictionaries under the
 * keys "Guid" and "Type".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.LootBox.Contracts
{
	public class LootBoxInfoDto : IFastDeserializable, IFastSerializable
	{
		public string Guid;
		public string Type;

		public void Deserialize(IDictionary<string, object> data)
		{
			// Both keys must be present and hold strings or null; a missing key makes the indexer
			// throw, and another value type fails the cast.
			Guid = (string)data["Guid"];
			Type = (string)data["Type"];
		}

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>()
			{
			  {"Guid", Guid },
			  {"Type", Type }
			};
		}
	}
}
