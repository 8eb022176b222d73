/*
 * Maps the server's milestone state strings to the enum by exact, case-sensitive match. Null,
 * other casing or any other string becomes Unknown, and PENDING_GRAB_AND_GO maps to
 * PendingMilestoneSucceed.
 */
namespace BRITEVEX.LevelRushRally.Common.Model {
	public static class LevelRushRallyMilestoneStateConverter {
		public static LevelRushRallyMilestoneStateType Convert(string state) {
			switch(state) {
				case "PENDING_START":
					return LevelRushRallyMilestoneStateType.PendingStart;
				case "PENDING_GRAB_AND_GO":
					return LevelRushRallyMilestoneStateType.PendingMilestoneSucceed;
				case "ACTIVE":
					return LevelRushRallyMilestoneStateType.Active;
				case "PENDING_FAILED":
					return LevelRushRallyMilestoneStateType.PendingFailed;
				default:
					return LevelRushRallyMilestoneStateType.Unknown;
			}
		}
	}
}
