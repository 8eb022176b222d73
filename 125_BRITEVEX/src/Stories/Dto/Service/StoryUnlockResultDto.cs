namespace BRITEVEX.Stories.Dto.Service
{
	/// <summary>
	/// The result status of an unlock request is sent as a string.
	/// </summary>
	public class StoryUnlockResultDto : SF.Common.Dto.IDto
	{
		/// <summary>
		/// ChoiceUnlockStatus type
		/// </summary>
		public string status;
	}
}
