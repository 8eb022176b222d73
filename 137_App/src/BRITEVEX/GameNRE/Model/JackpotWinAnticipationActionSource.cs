// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.JackpotWinAnticipationActionSource is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class JackpotWinAnticipationActionSource : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase
    {
        public JackpotWinAnticipationActionSource() { }
        /// <summary>
        /// Takes an int-keyed dictionary of strings, the same shape as the resourceInfos and
        /// resourcePaths parameters of JackpotWinAnticipationFeatureSet, plus one more string.
        /// </summary>
        public JackpotWinAnticipationActionSource(global::System.Collections.Generic.Dictionary<int, string> arg0, string arg1) { }
        /// <summary>
        /// Builds a fresh, empty dictionary on every call, so no animation name maps to an action
        /// builder. A lookup by name on the result finds nothing, and each call's dictionary is
        /// independent of the previous one.
        /// </summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets() => new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>>();
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext) { }
    }
}
