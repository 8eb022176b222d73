namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Presenter
{
    /// <summary>
    /// The in-machine widget's timings.
    /// </summary>
    public static class BingoWidgetConstants
    {
        /// <summary>Milliseconds the widget waits after its board's timer ran out before it asks again.</summary>
        public const int BingoTimerExpireDelay = 3000;
    }
}
