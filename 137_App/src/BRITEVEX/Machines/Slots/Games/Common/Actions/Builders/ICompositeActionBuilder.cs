// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.ICompositeActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public partial class ICompositeActionBuilder
    {
        public virtual void AddActionIfFeatureAvailable(string arg0, dynamic arg1) { }
        public virtual void AddActions(global::Monosyne.Actions.Interval.AbstractIntervalAction arg0, global::Monosyne.Actions.Interval.AbstractIntervalAction arg1, global::Monosyne.Actions.Interval.AbstractIntervalAction arg2) { }
        public virtual void AddIfFeatureAvailable(string arg0, global::BRITEVEX.AnimationActions.DispatchEventAction arg1) { }
        public virtual void AddIf(dynamic arg0, global::BRITEVEX.AnimationActions.DispatchEventAction arg1) { }
        public virtual void AddSetIfFeatureAvailable(string repeatWinIconsFeatureSetId, string repeatWinIconsAnimationId) { }
        public virtual void Add(dynamic arg0) { }
        public virtual void AppendBuilder(global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.ICompositeActionBuilder bonusGameActionBuilder) { }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction Build() => default;
    }
}
