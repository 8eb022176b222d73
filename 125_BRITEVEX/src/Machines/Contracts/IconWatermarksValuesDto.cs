/*
 * Receive-only contract that pairs a reward guid with an int array of watermark values.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class IconWatermarksValuesDto : IFastDeserializable {
		public string WatermarksRewardGuid;
		public int[] IconWatermarksValues;

		public void Deserialize(IDictionary<string, object> data) {
			WatermarksRewardGuid = (string) data["WatermarksRewardGuid"];
			// The value must be an int[]; a null value leaves the field null.
			IconWatermarksValues = (int[]) data["IconWatermarksValues"];
		}	
	}
}
