/*
 * Server reply: ttl in milliseconds, an expiry string used as the arena guid, and the challenges.
 */
namespace BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto {
	public class DashesRegularChallengesInfoDto {
		public long ttl;
		public string expiry;
		public DashesRegularChallengeDto[] challenges;
	}
}
