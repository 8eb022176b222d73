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
        // A machine's grand bonus, whose game shows the grand jackpot meter.
        Grand,
        // A game started again after a failed start.
        Retry,
        /// <summary>A bonus game the player chose on a progress map (125/ProgressMap).</summary>
        BonusGameSelect,
        /// <summary>A bonus game played inside the running slot (125/Stories' bonus-game rewards).</summary>
        Inline,
        // The names some bonus games give them.
        fromSlot = Slot,
        SlotLaunch = Slot,
        FindMissing = Mfe,
        MFE = Mfe,
        MfEMain = Mfe,
        GameManiaBonus = Mfe,
        MfeV2 = Mfe,
        Default = Slot,
        // Launches of their own, numbered after Inline.
        Auto = Inline + 1,
        Bonus,
        Event,
        Postponed,
        Server,
        InSpin,
        Normal,
        RequestFromTrigger,
        // The royal flip bonus's names for a launch from the slot: its models take any other as a launch outside it.
        GameMap = Slot,
        NonGameLaunch = Slot,
        /// <summary>125/BoosterBonusEpisodes2: a game shown in its own controller's view context, and one started from the
        /// machine list (shown in the machine's view context); numbered after RequestFromTrigger.</summary>
        Direct = RequestFromTrigger + 1,
        MachineList
    }
}
