/*
 * Sends and receives an array of IconWatermarksReelLinePositionsInfo. Each element is converted by
 * its own Deserialize or Serialize, keeping the order of the array.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class IconWatermarksReelLinePositionsDto : IFastDeserializable, IFastSerializable {
		public IconWatermarksReelLinePositionsInfo[] IconWatermarksReelLinePositions;
		
		public void Deserialize(IDictionary<string, object> data) {
			// The value must be exactly IDictionary<string, object>[]; an empty array gives an
			// empty result.
			var array = (IDictionary<string, object>[]) data["IconWatermarksReelLinePositions"];
			IconWatermarksReelLinePositions = new IconWatermarksReelLinePositionsInfo[array.Length];

			for(var i = 0; i < array.Length; i++) {
				var d = new IconWatermarksReelLinePositionsInfo();
				d.Deserialize(array[i]);
				IconWatermarksReelLinePositions[i] = d;
			}
		}

		public IDictionary<string, object> Serialize() {
			// Throws if the array is null, because Select runs on it directly.
			return new Dictionary<string, object> {
				{"IconWatermarksReelLinePositions", IconWatermarksReelLinePositions.Select(f => f.Serialize()).ToArray()}
			};
		}
	}
}
