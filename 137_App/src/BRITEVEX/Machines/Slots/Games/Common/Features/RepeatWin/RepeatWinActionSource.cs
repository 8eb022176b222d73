// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin.RepeatWinActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin
{
    public partial class RepeatWinActionSource : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBaseCore
    {
        /// <summary>
        /// With this constructor MaxRepeatWinVisibleIndicators stays 0. GetRepeatWinsIndicatorState
        /// then returns 0 for any count of 0 or more, for example Min(4, 0) = 0.
        /// </summary>
        public RepeatWinActionSource() { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.IActionBuilder BuildActionsForRepeatWinIndicatorState(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, string winAmountNamePattern, string indicatorStateNamePattern, global::Monosyne.Scene.V3.ControlNode repeatWinIndication, global::Monosyne.Scene.V3.ContainerNode rootScene) => default;
        /// <summary>
        /// The result is capped at the visible maximum. With a maximum of 3, a count of 5 gives 3
        /// and a count of 2 gives 2. There is no lower bound, so a negative count is returned as it
        /// is.
        /// </summary>
        public virtual int GetRepeatWinsIndicatorState(int count) => System.Math.Min(count, MaxRepeatWinVisibleIndicators);
        /// <summary>
        /// Of these arguments, only maxRepeatWinVisibleIndicators sets state. It becomes the cap
        /// that GetRepeatWinsIndicatorState applies.
        /// </summary>
        public RepeatWinActionSource(string featureAssetName, string indicatorStateNamePattern, string winAmountNamePattern, int maxRepeatWinVisibleIndicators, string winSoundName) { MaxRepeatWinVisibleIndicators = maxRepeatWinVisibleIndicators; }
        /// <summary>The most repeat wins the indicator shows.</summary>
        protected int MaxRepeatWinVisibleIndicators { get; }
        public virtual global::BRITEVEX.TextValueFormatter.Contracts.IValueFormatter TextFormatter { get; set; }
        /// <summary>
        /// Each call returns a new, empty map from animation id to action builder. No id resolves
        /// to an animation here, and callers that add to the map do not share its entries.
        /// </summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSetsBase() => new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>>();
    }
}
