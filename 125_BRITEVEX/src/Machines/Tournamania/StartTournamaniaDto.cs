/*
 * Holds a single GameModel describing the game to start.
 */
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Machines.Tournamania
{
    public class StartTournamaniaDto
    {
        public GameModel GameInfo;
    }
}
