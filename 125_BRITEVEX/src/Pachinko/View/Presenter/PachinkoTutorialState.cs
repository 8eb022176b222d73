/*
 * Tutorial states numbered 0 to 3 in declaration order, with GreenBall first and Completed last.
 */
namespace BRITEVEX.Pachinko.View.Presenter
{
    public enum PachinkoTutorialState
    {
        GreenBall,
        RedBall,
        LastStep,
        Completed
    }
}
