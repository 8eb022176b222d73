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
        /// <summary>A mega bonus won, its win shared, a star dice bonus collected (125/MegaBonus, 125/StarDiceBonus).</summary>
        WinMegabonus,
        RewardShare,
        BuySuccess,
        /// <summary>A double mini-game after purchase win shared (047).</summary>
        DoubleMiniGameAfterPurchase
    }
}
