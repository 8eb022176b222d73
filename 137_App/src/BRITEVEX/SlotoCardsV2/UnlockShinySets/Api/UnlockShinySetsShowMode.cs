namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Api
{
    /// <summary>
    /// Why the unlocked shiny sets are shown: left from an earlier session (the cards-received flow restores them), or
    /// unlocked just now by a completed shiny set.
    /// </summary>
    public enum UnlockShinySetsShowMode
    {
        FromRestore,
        UnlockedShinySets
    }
}
