/*
 * Payload the step-data converter builds for machine, spin, reachlevel and levelup steps.
 */
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.Tutorial.Api.Dto.StepData
{
	public class OnBoardingProgressStepData : StepDataBase
	{
		public string headerText = string.Empty;
		public int current;
		public int total;
		public int groupId;
		public int machine_id;
	}
}
