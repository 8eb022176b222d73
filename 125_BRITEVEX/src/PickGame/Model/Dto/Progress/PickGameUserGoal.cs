/*
 * Goal target and conditions, parsed from the progress message's goal string.
 */
using System.Collections.Generic;
using SF.Common.Dto;

namespace BRITEVEX.PickGame.Model.Dto.Progress
{
	public class PickGameUserGoal : IDto
	{
		public double target;
		public Dictionary<string, object> conditions;
	}
}
