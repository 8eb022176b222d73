/*
 * Receive-only contract holding a social bonus id, which may be null, and a game type string; both
 * keys must be present.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using JetBrains.Annotations;

namespace BRITEVEX.Machines.Contracts {
	public class SocialBonusStartGameData : IFastDeserializable {
		[CanBeNull] public string SocialBonusId;
		public string Type;

		public void Deserialize(IDictionary<string, object> data) {
			SocialBonusId = (string) data["SocialBonusId"];
			Type = (string) data["Type"];
		}
	}
}
