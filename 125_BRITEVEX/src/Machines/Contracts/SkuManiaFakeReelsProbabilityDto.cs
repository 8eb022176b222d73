/*
 * Pairs a range index with an array of float probabilities; it is the element type of
 * SkuManiaConfigurationDto.FakeReelsProbabilities.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Contracts {
	public class SkuManiaFakeReelsProbabilityDto : global::EventBus.Events.Data.IFastDeserializable, global::EventBus.Events.Data.IFastSerializable {
		public int RangeIndex;
		public float[] Probabilities;
	
		public void Deserialize(IDictionary<string, object> data) {
			RangeIndex = (int) data["RangeIndex"];
			// The value must be exactly float[], so a double[] fails the cast; Serialize passes
			// the same array reference through.
			Probabilities = (float[]) data["Probabilities"];
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"RangeIndex", RangeIndex}, 
				{"Probabilities", Probabilities}
			};
		}
	}
}
