/*
 * Pairs a challenge's config with the state of its current milestone. The configuration id is read
 * through the config rather than stored, so it always matches Config.
 */
namespace BRITEVEX.LevelRushRally.Common.Model {
	public class LevelRushRallyChallengeState {
		public LevelRushRallyChallengeState(
			string challengeId,
			LevelRushRallyChallengeConfig config,
			LevelRushRallyMilestoneState currentMilestone)
		{
			Config = config;
			ChallengeId = challengeId;
			CurrentMilestone = currentMilestone;
		}

		public string ChallengeId {
			get;
		}

		public string ChallengeConfigId => Config.ChallengeConfigId;

		public LevelRushRallyChallengeConfig Config {get;}

		public LevelRushRallyMilestoneState CurrentMilestone {
			get;
		}
	}
}
