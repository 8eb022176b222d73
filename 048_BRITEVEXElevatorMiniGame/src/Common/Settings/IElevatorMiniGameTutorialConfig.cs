/*
 * Four int level settings for tutorial steps, Grab and Go activation and the info screen.
 */
namespace BRITEVEX.ElevatorMiniGame.Common.Settings
{
    public interface IElevatorMiniGameTutorialConfig
    {
        int GrabAndGoActivationLevel { get; }

        int SharkTutorialLevel { get; }

        int TutorialEndPopupLevel { get; }

        int MiniGameInfoShowLevel { get; }
    }
}
