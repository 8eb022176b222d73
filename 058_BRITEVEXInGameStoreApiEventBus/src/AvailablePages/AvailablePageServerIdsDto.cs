/*
 * Copies two string arrays out of an event payload dictionary; each key must exist and hold a
 * string array, or the lookup or cast throws.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.InGameStore.Api.EventBus.AvailablePages
{
	public class AvailablePageServerIdsDto : IFastDeserializable
	{
		public string[] AvailablePageServerIds;
		public string[] PageServerIds;

		public void Deserialize(IDictionary<string, object> data)
		{
			AvailablePageServerIds = (string[])data[nameof(AvailablePageServerIds)];
			PageServerIds = (string[])data["PageServerIds"];
		}
	}
}
