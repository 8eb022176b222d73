/*
 * Challenge goal: a numeric target plus loosely typed conditions, later parsed as doubles.
 */
using System.Collections.Generic;

namespace BRITEVEX.TimeChallenges.Dto
{
    public class TimeChallengesGoalDto
    {
        public double target;
        public Dictionary<string, object> conditions;
    }
}
