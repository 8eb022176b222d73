/*
 * Receive-only record of a social bonus win: the user's id and name, the ids of users in the slot,
 * an integer Waiting value and the bonus type.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SocialBonusWonDto : IFastDeserializable {
		public string UserId;
		public string UserName;
		public string[] UserInSlotIds;
		public int Waiting;
		public string BonusType;

		public void Deserialize(IDictionary<string, object> data) {
			UserId = (string) data["UserId"];
			UserName = (string) data["UserName"];
			Waiting = (int) data["Waiting"];
			BonusType = (string) data["BonusType"];
			UserInSlotIds = (string[]) data["UserInSlotIds"];
		}
	}
}
