namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Api
{
    /// <summary>
    /// "CheckUnlockedShinySets": whether shiny sets were unlocked that the player has not seen yet.
    /// </summary>
    public class CheckUnlockedShinySetsResult
    {
        public CheckUnlockedShinySetsResult(bool hasUnlockedShinySets)
        {
            HasUnlockedShinySets = hasUnlockedShinySets;
        }

        public bool HasUnlockedShinySets { get; }
    }
}
