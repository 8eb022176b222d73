/*
 * Lists the completed set names sent back with opened box contents; Serialize passes the array
 * through unchanged, even when it is null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.LootBox.Contracts
{
	public class LootBoxAdditionalInfoDto : IFastSerializable
	{
		public string[] CompletedSets;

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				 { "CompletedSets", CompletedSets }
			};
		}
	}
}
