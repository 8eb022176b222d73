/*
 * Carries two slot flags, whether there are no slot activities and whether free spins are running,
 * and converts them to and from an event-bus dictionary keyed by field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.StoriesMissions.Contracts
{
	public class SlotActivitiesDto : IFastDeserializable, IFastSerializable
	{
		public bool NoSlotActivities;
		public bool IsFreeSpins;

		public void Deserialize(System.Collections.Generic.IDictionary<string, object> data)
		{
			NoSlotActivities = (System.Boolean)data["NoSlotActivities"];
			IsFreeSpins = (System.Boolean)data["IsFreeSpins"];
		}

		/// <summary>
		/// The keys match those read by Deserialize, so a serialized instance deserializes back to
		/// the same flags.
		/// </summary>
		public System.Collections.Generic.IDictionary<string, object> Serialize()
		{
			var dictionary = new Dictionary<string, object>
			{
				{ "NoSlotActivities", NoSlotActivities },
				{ "IsFreeSpins", IsFreeSpins }
			};

			return dictionary;
		}
	}
}
