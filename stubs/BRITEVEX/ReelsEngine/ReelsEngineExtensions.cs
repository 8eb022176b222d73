// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.ReelsEngineExtensions is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public static partial class ReelsEngineExtensions
    {
        public static float AnimationDuration(this global::ReelsEngine.IReelAnimationActivator self, global::ReelsEngine.ReelActivatorParameters activatorParameters) => default;
        public static void OnStart(this global::BRITEVEX.Machines.Slots.Components.Actions.Animations.RegularSpinAnimationComponent self) { }
        public static void Register(this global::BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot.BottomLineCalculateSystem self) { }
        public static void Register(this global::BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot.BottomLineRenderSystem self) { }
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction WithParameters<TT>(this global::Monosyne.Actions.Interval.InterpolateIntervalAction<TT> self, dynamic durationMilliseconds, dynamic startValue, dynamic destinationValue, global::System.Func<double, double, float, double> actionValue) => default;
    }
}
