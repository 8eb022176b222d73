/*
 * Sends and receives a configuration: an assets id, low and high bet values, and an array of
 * SkuManiaFakeReelsProbabilityDto. Each array element is converted by its own Deserialize or
 * Serialize.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Contracts {
	public class SkuManiaConfigurationDto : global::EventBus.Events.Data.IFastDeserializable, global::EventBus.Events.Data.IFastSerializable {
		public string AssetsId;
		public SkuManiaFakeReelsProbabilityDto[] FakeReelsProbabilities;
		public double LowBet;
		public double HighBet;

		public void Deserialize(IDictionary<string, object> data) {
			AssetsId = (string) data["AssetsId"];
			// LowBet and HighBet must arrive as boxed doubles; a boxed int or float fails the
			// unboxing cast.
			LowBet = (double) data["LowBet"];
			HighBet = (double) data["HighBet"];
			// The scalar fields are set before this cast, so a bad probabilities entry throws
			// after they have already been assigned.
			var array = (IDictionary<string, object>[]) data["FakeReelsProbabilities"];
			FakeReelsProbabilities = new SkuManiaFakeReelsProbabilityDto[array.Length];

			for(var i = 0; i < array.Length; i++) {
				var d = new SkuManiaFakeReelsProbabilityDto();
				d.Deserialize(array[i]);
				FakeReelsProbabilities[i] = d;
			}
		}
			
		/// <summary>
		/// FakeReelsProbabilities must be non-null, since Select is called on it.
		/// </summary>
		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"AssetsId", AssetsId},
				{"LowBet", LowBet},
				{"HighBet", HighBet},
				{"FakeReelsProbabilities", FakeReelsProbabilities.Select(f => f.Serialize()).ToArray()}
			};
		}
	}
}
