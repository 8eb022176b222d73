/*
 * Receive-only contract for an emoji: the sender's user id, a url and how long to show it, in
 * milliseconds.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class EmojiReceivedDto : IFastDeserializable {
		public string UserId;
		public string Url;
		public int DisplayPeriodMs;

		public void Deserialize(IDictionary<string, object> data) {
			UserId = (string) data["UserId"];
			Url = (string) data["Url"];
			DisplayPeriodMs = (int) data["DisplayPeriodMs"];
		}
	}
}
