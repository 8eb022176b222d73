/*
 * Receive-only step of a social bonus: its type, round id, a raw Data string, a game-over flag and
 * the playing users.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using JetBrains.Annotations;

namespace BRITEVEX.Machines.Contracts {
	public class SocialBonusStepData : IFastDeserializable {
		public string Type;
		public int RoundId;
		public string Data;
		public bool GameOver;
		[CanBeNull] public string[] PlayingUsers; 

		public void Deserialize(IDictionary<string, object> data) {
			Type = (string) data["Type"];
			RoundId = (int) data["RoundId"];
			Data = (string) data["Data"];
			GameOver = (bool) data["GameOver"];
			// A null value is allowed and leaves PlayingUsers null; otherwise it must be exactly
			// string[].
			PlayingUsers = (string[]) data["PlayingUsers"];
		}
	}
}
