/*
 * Snapshot of the current milestone: its level range, absolute end date, remaining time at build,
 * XP booster and state. The raw state string is converted once in the constructor, so State is an
 * enum value and unrecognized strings become Unknown.
 */
using System;

namespace BRITEVEX.LevelRushRally.Common.Model {
	public class LevelRushRallyMilestoneState {
		public LevelRushRallyMilestoneState(
			int index,
			int startLevel,
			int finishLevel,
			DateTime endDate,
			TimeSpan timeLeft,
			LevelRushRallyXpBoosterState xpBooster,
			string state) {
			Index = index;
			StartLevel = startLevel;
			FinishLevel = finishLevel;
			EndDate = endDate;
			TimeLeft = timeLeft;
			XpBooster = xpBooster;

			State = LevelRushRallyMilestoneStateConverter.Convert(state);
		}

		public int Index {
			get;
		}

		public int StartLevel {
			get;
		}

		public int FinishLevel {
			get;
		}

		public DateTime EndDate {
			get;
		}

		public TimeSpan TimeLeft {
			get;
		}

		public LevelRushRallyXpBoosterState XpBooster {
			get;
		}

		public LevelRushRallyMilestoneStateType State {
			get;
		}
	}
}
