/*
 * Sends and receives fake reel probabilities together with min, max and current progress bet
 * values, plus a flag telling whether the update came from configuration.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SkuManiaUpdateIconProbabilityDto : IFastDeserializable, IFastSerializable {
		public float[] FakeReelsProbability;
		public float MaxProgressBetValue;
		public float MinProgressBetValue;
		public float CurrentProgressBetValue;
		public bool UpdatedByConfiguration;
		
		public void Deserialize(IDictionary<string, object> data) {
			// The progress values are floats, so a boxed double, the type SkuManiaConfigurationDto
			// uses for its bets, fails this unboxing; senders must box floats.
			MaxProgressBetValue = (float)(data["MaxProgressBetValue"]);
			MinProgressBetValue = (float)(data["MinProgressBetValue"]);
			CurrentProgressBetValue = (float)(data["CurrentProgressBetValue"]);
			UpdatedByConfiguration = (bool)(data["UpdatedByConfiguration"]);
			// This is read last, so if it throws, the scalar fields are already set.
			FakeReelsProbability = (float[])(data["FakeReelsProbability"]);
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"MaxProgressBetValue", MaxProgressBetValue},
				{"MinProgressBetValue", MinProgressBetValue},
				{"CurrentProgressBetValue", CurrentProgressBetValue},
				{"UpdatedByConfiguration", UpdatedByConfiguration},
				{"FakeReelsProbability", FakeReelsProbability}
			};
		}
	}
}
