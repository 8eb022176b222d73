namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Api
{
    /// <summary>
    /// "ShowUnlockedShinySets": the view context to show them in (by id) and why they are shown.
    /// </summary>
    public class UnlockShinySetsShowParameters
    {
        public UnlockShinySetsShowParameters(string viewContextId, UnlockShinySetsShowMode mode)
        {
            ViewContextId = viewContextId;
            Mode = mode;
        }

        public string ViewContextId { get; }

        public UnlockShinySetsShowMode Mode { get; }
    }
}
