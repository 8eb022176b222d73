/*
 * Validates a start-game response; the method returns void, so a rejection cannot come back as a
 * return value.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Networking.API.StartGameValidator
{
    public interface IStartGameValidator
    {
        void ValidateStartGame(StartGameResponseEx startGameResponseEx);
    }
}
