/*
 * String values of a step's dataType field, which the converter matches exactly and
 * case-sensitively.
 */
namespace BRITEVEX.Tutorial.Api.Dto.StepData
{
	public static class TutorialStepDataType
	{
		public const string Unknown = "unknown";
		public const string Machine = "machine";
		public const string Spin = "spin";
		public const string ReachLevel = "reachlevel";
		public const string LevelUp = "levelup";
	}
}
