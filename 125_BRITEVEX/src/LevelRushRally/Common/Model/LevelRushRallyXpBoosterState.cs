/*
 * XP booster settings of a milestone: a whole-number multiplier and a duration in minutes, both
 * fixed at construction.
 */
namespace BRITEVEX.LevelRushRally.Common.Model {
	public class LevelRushRallyXpBoosterState {
		public LevelRushRallyXpBoosterState(int multiplier, int durationInMinutes) {
			Multiplier = multiplier;
			DurationInMinutes = durationInMinutes;
		}

		public int Multiplier {
			get;
		}

		public int DurationInMinutes {
			get;
		}
	}
}
