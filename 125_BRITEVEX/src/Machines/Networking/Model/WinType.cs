namespace BRITEVEX.Machines.Networking.Model
{
    /// <summary>
    /// Win tiers ordered from Normal (0) up to MegaWin (3). This type is separate from
    /// MiniGames.Common.Popups.WinType.
    /// </summary>
    public enum WinType
    {
        Normal,
        BigWin,
        BigWinAndDust,
        MegaWin,

        /// <summary>The names the machines' callers give the tier below the big wins (no big win).</summary>
        None = Normal,
        WIN_TYPE_NONE = Normal,
        Common = Normal,
        Undefined = Normal
    }
}
