namespace BRITEVEX.Games.API.Command.LaunchGame
{
    /// <summary>Where a game launch comes from (Safe: a screen that has made sure the lobby is shown, as the profile does).</summary>
    public enum GameLaunchSource
    {
        Lobby,
        Safe
    }
}
