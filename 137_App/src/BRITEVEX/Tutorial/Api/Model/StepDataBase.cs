// The tutorial feature's step data base: the data of a step whose type the client does not know; the known types
// (OnBoardingProgressStepData) derive from it.
namespace BRITEVEX.Tutorial.Api.Model
{
    public class StepDataBase
    {
        public static readonly StepDataBase Empty = new StepDataBase();
    }
}
