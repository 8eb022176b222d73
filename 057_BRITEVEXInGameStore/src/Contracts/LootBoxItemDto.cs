/*
 * Loot box item record that round-trips through a string-keyed dictionary, using each field's name
 * as its key.
 */
namespace BRITEVEX.InGameStore.Contracts
{
	using System.Collections.Generic;
	using EventBus.Events.Data;

	public class LootBoxItemDto : IFastDeserializable, IFastSerializable
	{
		public int Id;
		public string CollectionSetName;
		public bool IsExtra;
		public bool IsNew;
		public bool IsDuplicate;
		public bool IsMissed;

		public void Deserialize(IDictionary<string, object> data)
		{
			// These are direct casts: a missing key throws KeyNotFoundException, and a boxed value
			// of another type, such as a long for Id, throws InvalidCastException.
			Id = (int) data[nameof(Id)];
			CollectionSetName = (string) data[nameof(CollectionSetName)];
			IsExtra = (bool) data[nameof(IsExtra)];
			IsNew = (bool) data[nameof(IsNew)];
			IsDuplicate = (bool) data[nameof(IsDuplicate)];
			IsMissed = (bool) data[nameof(IsMissed)];
		}

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{nameof(Id), Id},
				{nameof(CollectionSetName), CollectionSetName},
				{nameof(IsExtra), IsExtra},
				{nameof(IsNew), IsNew},
				{nameof(IsDuplicate), IsDuplicate},
				{nameof(IsMissed), IsMissed}
			};
		}
	}
}
