// Stand-in written from the program's callers: Monosyne.EventAggregator.EventAggregatorExtensions is used here but not held by this program.

namespace Monosyne.EventAggregator
{
    public static partial class EventAggregatorExtensions
    {
        public static dynamic ChangeState(this global::BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder self, string arg0, string arg1) => default;
        public static void ChangeState(this global::BRITEVEX.AnimationBuilder.Contracts.Builders.IAnimationBuilder self, string arg0, string arg1, bool arg2) { }
    }
}
