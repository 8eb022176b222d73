/*
 * List of tutorial type names the server reports as available.
 */
using SF.Common.Dto;

namespace BRITEVEX.Tutorial.Api.Dto
{
	public class TutorialsDto : IDto
	{
		public string[] available;
	}
}
