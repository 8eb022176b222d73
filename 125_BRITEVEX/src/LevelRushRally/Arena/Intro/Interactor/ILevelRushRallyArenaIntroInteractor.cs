/*
 * Exposes the current challenge state to the arena intro.
 */
using BRITEVEX.LevelRushRally.Common.Model;

namespace BRITEVEX.LevelRushRally.Arena.Intro.Interactor
{
    public interface ILevelRushRallyArenaIntroInteractor
    {
        LevelRushRallyChallengeState CurrentChallenge { get; }
    }
}
