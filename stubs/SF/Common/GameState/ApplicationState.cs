// Stand-in for the framework's application states (SF.Common.GameState.ApplicationState): where the app is (the lobby,
// a machine, ...), which the application state holder keeps.
namespace SF.Common.GameState
{
    public enum ApplicationState
    {
        Lobby
    }
}
