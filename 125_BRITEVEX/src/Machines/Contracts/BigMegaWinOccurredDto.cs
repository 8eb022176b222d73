/*
 * Receive-only contract that fills a user id and a win type from an incoming dictionary; it has no
 * Serialize method.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class BigMegaWinOccurredDto : IFastDeserializable {
		public string UserId;
		public string WinType;

		public void Deserialize(IDictionary<string, object> data) {
			UserId = (string) data["UserId"];
			WinType = (string) data["WinType"];
		}
	}
}
