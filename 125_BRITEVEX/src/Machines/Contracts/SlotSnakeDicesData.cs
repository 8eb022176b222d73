/*
 * Receive-only dice result holding two dice values and a total, each stored as given; total is not
 * recomputed from the two dice.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SlotSnakeDicesData : IFastDeserializable {
		public int firstDiceResult;
		public int secondDiceResult;
		public int total;

		public void Deserialize(IDictionary<string, object> data) {
			firstDiceResult = (int) data["firstDiceResult"];
			secondDiceResult = (int) data["secondDiceResult"];
			total = (int) data["total"];
		}
	}
}
