/*
 * Holds the result of opening a box and turns it into an event bus dictionary, serializing the
 * extra info and each item.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.LootBox.Contracts
{
	public class LootBoxContentDto : IFastSerializable
	{
		public LootBoxItemDto[] Contents;
		public LootBoxAdditionalInfoDto AdditionalInfo;

		public IDictionary<string, object> Serialize()
		{
			// AdditionalInfo and Contents must both be non-null, because Serialize is called on
			// one and Select on the other.
			return new Dictionary<string, object>
			{
				{"AdditionalInfo", AdditionalInfo.Serialize()},
				{"Contents", Contents.Select(f => f.Serialize()).ToArray()}
			};
		}
	}
}
