/*
 * Exposes a feature's mission type, its description text and a ChallengeRulesModel holding its
 * progress, all read-only.
 */
using System;
using BRITEVEX.ChallengeRules.API;

namespace BRITEVEX.Dashes.Common.Data
{
	public interface IDashesFeatureProgressProvider
	{
		MissionType MissionType { get; }
		string MissionDescription { get; }
		ChallengeRulesModel Progress { get; }
	}
}
