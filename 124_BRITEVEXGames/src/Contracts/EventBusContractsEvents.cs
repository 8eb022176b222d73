#region


#endregion

namespace BRITEVEX.Games.Contracts {
/// <summary>
/// Notifications used by EventBus Contracts
/// </summary>
internal static class EventBusContractsEvents
{
    #region Event members

    /// <summary>
    /// Notification to update machines by GroupId
    /// </summary>
    public const string UpdateMachinesByGroupIdNotification = "UpdateMachinesByGroupId";

    #endregion
}
}
