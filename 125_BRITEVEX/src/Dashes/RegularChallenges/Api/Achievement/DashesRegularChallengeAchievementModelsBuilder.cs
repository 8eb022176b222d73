/*
 * Turns an achievement info model and its challenge into a regular challenge achievement model.
 * The asset keys come from the challenge and every other value from the info. When given the
 * shared Empty info, it returns the shared Empty model instead.
 */
using System;
using BRITEVEX.Achievements.API.Model;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;

namespace BRITEVEX.Dashes.RegularChallenges.Api.Achievement {
	public class DashesRegularChallengeAchievementModelsBuilder {
		public DashesRegularChallengeAchievementModel Build(AchievementsInfoModel achievementsInfo, DashesRegularChallengeModel challenge) {
			
			if (achievementsInfo == AchievementsInfoModel.Empty) {
				return DashesRegularChallengeAchievementModel.Empty;
			}
			
			var model = new DashesRegularChallengeAchievementModel(
				achievementsInfo.Id,
				achievementsInfo.UniqueId,
				achievementsInfo.Progress,
				achievementsInfo.EventsCount,
				achievementsInfo.Target,
				challenge.AssetKeys,
				achievementsInfo.Conditions);
			
			// Every later ProgressUpdated on the info copies its progress into the returned model,
			// keeping the two in step.
			achievementsInfo.ProgressUpdated += () => { model.Update(achievementsInfo); };
			
			return model;
		}
	}
}
