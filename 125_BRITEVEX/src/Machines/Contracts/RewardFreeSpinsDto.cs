/*
 * Receive-only contract for a free spins reward: the spin count, the total bet value as a double,
 * and a mode id.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class RewardFreeSpinsDto : IFastDeserializable {
		public int Count;
		public double TotalBetValue;
		public int ModeId;

		public void Deserialize(IDictionary<string, object> data) {
			Count = (int) data["Count"];
			TotalBetValue = (double) data["TotalBetValue"];
			ModeId = (int) data["ModeId"];
		}
	}
}
