// Stand-in for the framework's application state holder contract (BRITEVEX.Contracts.GameState): the app's current
// state, which the screens set as the player moves between the lobby and the machines.
using SF.Common.GameState;

namespace BRITEVEX.Contracts.GameState
{
    public interface IApplicationStateHolder
    {
        ApplicationState ApplicationState { get; set; }
    }
}
