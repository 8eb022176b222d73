/*
 * Receive-only room state, built by deserializing each dictionary of the users array into a
 * SocialLiftUserDto in order.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SocialLiftRoomStateDto : IFastDeserializable {
		public SocialLiftUserDto[] users;
		public void Deserialize(IDictionary<string, object> data) {
			// The value must be exactly IDictionary<string, object>[].
			var array = (IDictionary<string, object>[]) data["users"];
			users = new SocialLiftUserDto[array.Length];
			for(var i = 0; i < array.Length; i++) {
				var u = new SocialLiftUserDto();
				u.Deserialize(array[i]);
				users[i] = u;
			}
		}
	}
}
