/*
 * Reads a request for a feature's boxes; the "FeatureId" key must be present and hold a string.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.LootBox.Contracts
{
	public class LootBoxesInfoRequestArgsDto : IFastDeserializable
	{
		public string FeatureId;

		public void Deserialize(IDictionary<string, object> data)
		{
			FeatureId = (string)data["FeatureId"];
		}
	}
}
