/*
 * Locates one watermark by its game field, reel and line indices, stored as three integer keys; it
 * is the element type of IconWatermarksReelLinePositionsDto.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class IconWatermarksReelLinePositionsInfo : IFastDeserializable, IFastSerializable {
		public int GameFieldIndex;
		public int ReelIndex;
		public int LineIndex;

        public void Deserialize(IDictionary<string, object> data) {
			// Each value must be a boxed int. No range check is made here, so negative or
			// out-of-range indices pass through unchanged.
			GameFieldIndex = (int) data["GameFieldIndex"];
			ReelIndex = (int) data["ReelIndex"];
			LineIndex = (int) data["LineIndex"];
        }

		public IDictionary<string, object> Serialize() {
            return new Dictionary<string, object> {
                {"GameFieldIndex", GameFieldIndex},
                {"ReelIndex", ReelIndex},
                {"LineIndex", LineIndex}
            };
		}
	}
}
