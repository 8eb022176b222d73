/*
 * Outgoing loot box purchase result that serializes AdditionalInfo as one nested dictionary and
 * Contents as an array of item dictionaries; both fields must be non-null.
 */
namespace BRITEVEX.InGameStore.Contracts
{
	using EventBus.Events.Data;
	using System.Collections.Generic;
	using System.Linq;

	public class LootBoxPurchasedDto : IFastSerializable
	{
		public LootBoxItemDto[] Contents;
		public LootBoxAdditionalInfoDto AdditionalInfo;

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{nameof(AdditionalInfo), AdditionalInfo.Serialize()},
				{nameof(Contents), Contents.Select(f => f.Serialize()).ToArray()}
			};
		}
	}
}
