namespace BonusGame.Api.Model.Dto
{
    /// <summary>
    /// Where a bonus game is launched from; it picks the holder the bonus is shown in (the slot's holder, the machine's
    /// own view, or the lobby's) and whether its backgrounds and prize go the MFE or gifted-bonus way.
    /// </summary>
    public enum BonusLaunchModes
    {
        Slot,
        AutonomousSlot,
        Mfe,
        SkuBonus,
        // The names some bonus games give them.
        fromSlot = Slot,
        SlotLaunch = Slot,
        FindMissing = Mfe,
        MFE = Mfe,
        MfEMain = Mfe,
        GameManiaBonus = Mfe
    }
}
