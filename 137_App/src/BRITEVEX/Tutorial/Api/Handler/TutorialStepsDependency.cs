// How a tutorial's steps depend on the tutorials set up before them (130's handler checks None against the others).
namespace BRITEVEX.Tutorial.Api.Handler
{
    public enum TutorialStepsDependency
    {
        None,
        SequentialSteps,
        Soft,
        IsPlaying,
        Stage
    }
}
