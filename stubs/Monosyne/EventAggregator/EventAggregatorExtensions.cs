// Stand-in written from the program's callers: Monosyne.EventAggregator.EventAggregatorExtensions is used here but not held by this program.

namespace Monosyne.EventAggregator
{
    public static partial class EventAggregatorExtensions
    {
        // A further state step of the builder's series (the wheel bonus's chained ChangeState calls).
        public static dynamic ChangeState(this global::BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder self, string arg0, string arg1) => self.State.ChangeState(arg0, arg1);
        public static void ChangeState(this global::BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder self, string arg0, string arg1, bool arg2) => self.State.ChangeState(arg0, arg1, arg2);
    }
}
