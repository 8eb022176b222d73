// The saga's bus event and request names under "BRITEVEX.Saga", which 125/Saga's controllers name by nameof and no
// file holds.
namespace BRITEVEX.Saga
{
    public static class SagaSubscriber
    {
        public const string IslandExpired = nameof(IslandExpired);
        public const string ChangeNavigationType = nameof(ChangeNavigationType);
        public const string GetSagaIconData = nameof(GetSagaIconData);
        public const string ActivateLobbyIcon = nameof(ActivateLobbyIcon);
    }

    /// <summary>Where the saga's lobby icon leads (SagaLobbyIconParameters.NavigationTarget): the world map, or the islands
    /// alone. The numbers are ours (no file of the tree numbers them).</summary>
    public static class SagaContext
    {
        public const int Global = 0;
        public const int Islands = 1;
    }

    /// <summary>Where a machine is launched from (LaunchMachineParams.MachineLaunchSource): the game launch source, as an
    /// int, that the machines' launch gives the game.</summary>
    public static class MachineLaunchSource
    {
        public const int MachinesSaga = (int)BRITEVEX.Games.API.Model.GameLaunchSource.MachinesSaga;
    }
}
