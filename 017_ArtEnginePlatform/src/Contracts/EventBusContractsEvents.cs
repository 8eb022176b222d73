/*
 * Request and notification names for the engine event bus. Some of them match string literals that
 * the automation handlers pass directly.
 */
namespace ArtEngine.Platform.Contracts {
internal static class EventBusContractsEvents {
    public const string AwaitInitializeEngineNotification = "AwaitInitializeEngine";
    public const string StartByTriggerNotification = "StartByTrigger";
    public const string SkipTriggerNotification = "SkipTrigger";

    public const string DisposeEngineNotification = "DisposeEngine";
    public const string UpdateAnimationsNotification = "UpdateAnimations";
    public const string AwaitAndPlayBonusNotification = "AwaitAndPlayBonus";

    /// <summary>
    /// These query names match the literals in the request handlers.
    /// </summary>
    public const string GetAnimationsNotification = "GetAnimations";
    public const string GetMessagesNotification = "GetMessages";
    public const string GetEnginesNotification = "GetEngines";
    public const string GetGraphNotification = "GetGraph";
    public const string GetGraphDescendantNotification = "GetGraphDescendant";
}
}
