namespace BRITEVEX.Migration.API.Model
{
    /// <summary>
    /// How the player's migration stands, under the names its callers use. 067's start-up step and bus command: Success
    /// (nothing stops the start) and Failed (the start stops). 066's service: the target's status (FULL, NONE, or
    /// NOT_MIGRATED when it could not be read) and the migrate call's outcome (MIGRATED or NOT_MIGRATED); 066's command:
    /// NeedToTryAgain when the sign-in to the source or its token failed, and Migrated, the status it stops at: an
    /// account the target reports fully migrated (FULL).
    /// </summary>
    public enum MigrationStatus
    {
        Success,
        Failed,
        NeedToTryAgain,
        NONE,
        NOT_MIGRATED,
        MIGRATED,
        FULL,
        Migrated = FULL
    }
}
