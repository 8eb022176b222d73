/*
 * Receive-only state telling whether a social bonus is in progress and giving its bonus type,
 * which may be null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using JetBrains.Annotations;

namespace BRITEVEX.Machines.Contracts {
	public class SocialBonusState : IFastDeserializable {
		public bool InProgress;
		[CanBeNull] public string BonusType;

		public void Deserialize(IDictionary<string, object> data) {
			InProgress = (bool) data["InProgress"];
			BonusType = (string) data["BonusType"];
		}
	}
}
