/*
 * Wrapper holding the state of several tutorials in one response.
 */
using SF.Common.Dto;

namespace BRITEVEX.Tutorial.Api.Dto
{
	public class TutorialsStateDto : IDto
	{
		public TutorialDto[] tutorials;
	}
}
