/*
 * Wraps the list of available total bet values in a single-key dictionary for sending and
 * receiving.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class AvailableTotalBetsDto : IFastDeserializable, IFastSerializable {
		public double[] TotalBets;

		public void Deserialize(IDictionary<string, object> data) {
			// The stored value must already be a double[]; any other array type, such as a float[]
			// or object[], fails the cast.
			this.TotalBets = (double[]) data["TotalBets"];
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {{"TotalBets", TotalBets}};
		}
	}
}
