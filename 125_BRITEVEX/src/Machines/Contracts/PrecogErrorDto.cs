/*
 * Send-only error report with a game id and a message, each keyed by its field name.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Contracts {
	public class PrecogErrorDto : global::EventBus.Events.Data.IFastSerializable {
		public int GameId;
		public string Message;

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"GameId", GameId},
				{"Message", Message},
			};
		}
	}
}
