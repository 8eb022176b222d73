namespace BRITEVEX.Games.Contracts {

/// <summary>
/// Topics used by EventBus Contracts
/// </summary>
internal static class EventBusContractsTopics
{
    #region Topic members

    /// <summary>
    /// Event Bus topic for all events
    /// </summary>
    public const string SMMachinesTopic = "BRITEVEX.Machines";

    #endregion
}
    
}
