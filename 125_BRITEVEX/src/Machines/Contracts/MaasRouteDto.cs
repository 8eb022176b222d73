/*
 * Receive-only contract that reads one route string from the key route.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Machines.Contracts {
	public class MaasRouteDto : IFastDeserializable {
		public string route;

		public void Deserialize(IDictionary<string, object> data) {
			route = (string) data["route"];
		}
	}
}
