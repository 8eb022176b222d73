/*
 * Reads a single item count from an event-bus dictionary keyed by field name; the stored value
 * must be a boxed int.
 */
using EventBus.Events.Data;

namespace BRITEVEX.StoriesMissions.Contracts
{
	public class FirstFlyIconWatermarkLandedDto : IFastDeserializable
	{
		public int ItemsAmount;

		public void Deserialize(System.Collections.Generic.IDictionary<string, object> data)
		{
			ItemsAmount = (System.Int32)data["ItemsAmount"];
		}
	}
}
