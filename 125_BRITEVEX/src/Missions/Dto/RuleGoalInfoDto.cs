/*
 * One goal entry of a rule's state; RuleStateInfoDtoExtension sums currentValue across these
 * entries.
 */
using System;
using SF.Common.Dto;

namespace BRITEVEX.Missions.Dto
{
	public class RuleGoalInfoDto : IDto
	{
		#region Fields

		public string laneId;
		public string ruleId;

		public double currentValue;

	    public DateTime date;

        #endregion
    }
}
