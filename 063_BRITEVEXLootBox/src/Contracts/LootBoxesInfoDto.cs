/*
 * Wraps a feature's boxes as the event bus reply; BoxesInfo must be non-null, since Serialize
 * selects over it to serialize each box.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.LootBox.Contracts
{
	public class LootBoxesInfoDto : IFastSerializable
	{
		public LootBoxInfoDto[] BoxesInfo;

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{"BoxesInfo", BoxesInfo.Select(f => f.Serialize()).ToArray()}
			};
		}
	}
}
