/*
 * Progress value and event count, parsed from the progress message's userState string.
 */
using SF.Common.Dto;

namespace BRITEVEX.PickGame.Model.Dto.Progress
{
	public class PickGameUserState : IDto
	{
		public double progress;
		public int eventsCount;
	}
}
