/*
 * Tutorial timer phases, with Stop at 0 as the default.
 */
namespace BRITEVEX.SocialLift.Room.Tutorial.Presenter
{
    public enum TutorialTimerState
    {
        Stop = 0,
        First = 1,
        Second = 2,
        Third = 3,
        PauseFirst = 4,
        PauseSecond = 5
    }
}
