/*
 * Incoming wild item reward made of two strings read by exact field-name keys; a missing key
 * throws KeyNotFoundException.
 */
namespace BRITEVEX.InGameStore.Contracts
{
	using EventBus.Events.Data;
	using System.Collections.Generic;

	public class WildItemRewardDto : IFastDeserializable
	{
		public string CollectionSetName;
		public string Guid;

		public void Deserialize(IDictionary<string, object> data)
		{
			CollectionSetName = (string) data[nameof(CollectionSetName)];
			Guid = (string) data[nameof(Guid)];
		}
	}
}
