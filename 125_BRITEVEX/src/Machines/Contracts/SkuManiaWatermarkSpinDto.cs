/*
 * Sends and receives a spin result: an int array of positions and a flag telling whether a reward
 * comes with it.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SkuManiaWatermarkSpinDto : IFastDeserializable, IFastSerializable {
		public int[] Positions;
		public bool WithReward;

		public void Deserialize(IDictionary<string, object> data) {
			WithReward = (bool)(data["WithReward"]);
			// The value must be an int[]; the same array reference is stored and later serialized.
			Positions = (int[]) data["Positions"];
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"WithReward", WithReward},
				{"Positions", Positions}
			};
		}
	}
}
