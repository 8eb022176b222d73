/*
 * Send-only request that puts a bonus type string under the key BonusType.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SocialBonusStateRequest : IFastSerializable {
		public string BonusType;

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {{"BonusType", BonusType}};
		}
	}
}
