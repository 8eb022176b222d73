/*
 * Describes one item from an opened box: its id, set name and four flags. Each is serialized under
 * a key equal to its field name, so bus consumers read it by those exact names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.LootBox.Contracts
{
	public class LootBoxItemDto : IFastSerializable
	{
		public int Id;
		public string CollectionSetName;

		public bool IsExtra;
		public bool IsNew;
		public bool IsDuplicate;
		public bool IsMissed;

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>()
			{
			  { "Id", Id },
			  { "CollectionSetName", CollectionSetName },

			  { "IsExtra", IsExtra },
			  { "IsNew", IsNew },
			  { "IsDuplicate", IsDuplicate },
			  { "IsMissed", IsMissed }
			};
		}
	}
}
