/*
 * Receive-only contract with the id of a finished social bonus; the key must exist, but its value
 * may be null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using JetBrains.Annotations;

namespace BRITEVEX.Machines.Contracts {
	public class SocialBonusFinishData : IFastDeserializable {
		[CanBeNull] public string SocialBonusId;

		public void Deserialize(IDictionary<string, object> data) {
			SocialBonusId = (string) data["SocialBonusId"];
		}
	}
}
