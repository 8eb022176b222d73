/*
 * Lists the ways a mini game session can be started or resumed.
 */
namespace BRITEVEX.ElevatorMiniGame.Api.Model
{
    public enum ElevatorMiniGamePlayMode
    {
        /// <summary>
        /// As the first member with no explicit value, Play is 0 and the enum's default.
        /// </summary>
        Play,
        PlayDirectly,
        Restore,
        RestoreAndPlay,
        Grab,
        Recovery,
        GoToPickState,
        FreeSkip,
        HeroActivation,
        Activation,
        Challenge
    }
}
