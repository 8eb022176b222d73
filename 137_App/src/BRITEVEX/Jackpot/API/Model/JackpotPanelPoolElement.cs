// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.JackpotPanelPoolElement is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public partial class JackpotPanelPoolElement
    {
        /// <summary>
        /// The parameterless constructor leaves every property at its default: null for the dynamic
        /// ones and false for the two flags.
        /// </summary>
        public JackpotPanelPoolElement() { }
        public virtual dynamic Disable { get; set; }
        public virtual dynamic Enable { get; set; }
        /// <summary>
        /// Parameters come in groups: two arrays of text nodes; six bronze winner-display callbacks
        /// matched by name to six interval actions (fade in, static, shown, to name, name fade out,
        /// fade out); two colour callbacks for the first prize pool; and a count of winner-name
        /// showings.
        /// </summary>
        public JackpotPanelPoolElement(global::Monosyne.Scene.V3.BitmapTextNode[] arg0, global::Monosyne.Scene.V3.BitmapTextNode[] arg1, dynamic arg2, global::System.Action firstBoxTop_ShowWinnerBronzeFadeIn, global::System.Action firstBoxTop_ShowWinnerBronzeStatic, global::System.Action firstBoxTop_ShowWinnerBronze, global::System.Action firstBoxTop_ShowWinnerToNameBronze, global::System.Action firstBoxTop_ShowNameFadeOutBronze, global::System.Action firstBoxTop_ShowWinnerBronzeFadeOut, global::Monosyne.Actions.Interval.AbstractIntervalAction bronzeFadeIn, global::Monosyne.Actions.Interval.AbstractIntervalAction bronze, global::Monosyne.Actions.Interval.AbstractIntervalAction bronze2, global::Monosyne.Actions.Interval.AbstractIntervalAction bronzeToName, global::Monosyne.Actions.Interval.AbstractIntervalAction bronzeNameFadeOut, global::Monosyne.Actions.Interval.AbstractIntervalAction bronzeFadeOut, global::System.Action prizePool1_ShowBronzeColor, global::System.Action prizePool1_ShowGrayColor, int winnerNameShowCount) { }
        /// <summary>
        /// Typed dynamic, so a value of any type can be assigned and member uses on it are bound
        /// only at run time.
        /// </summary>
        public virtual dynamic LastWinnerShownTimestamp { get; set; }
        public virtual bool PlayingWinnerAnimation { get; set; }
        public virtual void PrizeState() { }
        public virtual void SetPoolName(string name) { }
        public virtual void SetPrize(double prize) { }
        public virtual dynamic State { get; set; }
        public virtual bool StayClosed { get; set; }
        /// <summary>
        /// Takes the winner to show and three flags; being virtual, a subclass can override what it
        /// does with them.
        /// </summary>
        public virtual void WinnerState(global::BRITEVEX.Jackpot.API.Model.JackpotWinnerModel arg0, bool noAnimations, bool newWinner, bool cycleClosedBy) { }
    }
}
