namespace BRITEVEX.RegistrationReminders.API.Model
{
    /// <summary>
    /// What led to a share, for the reminder to register a social account shown after it.
    /// </summary>
    public enum RegistrationReminderTriggers
    {
        Sharing,
        Bonus,
        BonusGame,
        DoubleMiniBonus,
        Generic,
        JackpotPopup,
        SPIN,
        Share,
        WinOpportunity,
        AlbumCompleted,
    }
}
