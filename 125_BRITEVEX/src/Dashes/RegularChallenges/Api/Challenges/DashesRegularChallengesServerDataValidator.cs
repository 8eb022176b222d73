/*
 * Checks a server challenges DTO before it is built into models. The DTO must be non-null, have a
 * ttl of at least 1000 ms and a non-empty challenges array. Every challenge must be non-null, and
 * any Running or Failed challenge must have a non-empty achievement id.
 */
using System.Linq;
using SF.Common.Validation;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto;

namespace BRITEVEX.Dashes.RegularChallenges.Api.Challenges {
	public class DashesRegularChallengesServerDataValidator {
		const int ExpirationToleranceMs = 1000;
		
		public bool Validate(DashesRegularChallengesInfoDto dto) {
			return ValidationRules.CheckNotNull(dto)
			       && ValidationRules.CheckLongNotLess(dto.ttl, ExpirationToleranceMs)
			       && ValidationRules.CheckArrayNotEmpty(dto.challenges)
			       && dto.challenges.All(c => c != null 
			                                  && (c.status != DashesRegularChallengeStatus.Running
			                                  && c.status != DashesRegularChallengeStatus.Failed
			                                  || ValidationRules.CheckStringNotEmpty(c.achievementId)));
		}
	}
}
