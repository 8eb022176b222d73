using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.Events
{
    /// <summary>
    /// "BRITEVEX.Shared:Games"/"SwitchGame": the game to switch to, with the tournament contest it is played in (0 when
    /// none).
    /// </summary>
    public class SwitchGameEvent
    {
        public readonly GameModel Game;
        public readonly long ContestId;

        public SwitchGameEvent(GameModel game, long contestId)
        {
            Game = game;
            ContestId = contestId;
        }
    }
}
