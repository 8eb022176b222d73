/*
 * Carries a watermark name and key for the icon-watermark update request; the panel controller
 * fills it with the mission's watermark name and the key "Stories", then publishes it after
 * showing the panel.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.StoriesMissions.Contracts
{
	public class UpdateSlotoStoriesIconWatermarksDto : IFastDeserializable, IFastSerializable
	{
		public string WatermarkName;
		public string WatermarkKey;

		public void Deserialize(System.Collections.Generic.IDictionary<string, object> data)
		{
			WatermarkName = (System.String)data["WatermarkName"];
			WatermarkKey = (System.String)data["WatermarkKey"];
		}

		public System.Collections.Generic.IDictionary<string, object> Serialize()
		{
			var dictionary = new Dictionary<string, object>
			{
				{ "WatermarkName", WatermarkName },
				{ "WatermarkKey", WatermarkKey }
			};

			return dictionary;
		}
	}
}
