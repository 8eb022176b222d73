// Stand-in written from the program's callers: ReelsEngine.Components.ComponentNames is used here but not held by this program.

namespace ReelsEngine.Components
{
    public partial class ComponentNames
    {
        public static string AccelerationInterpolate { get; set; } = nameof(AccelerationInterpolate);
        public static string BrakingCalculationInfo { get; set; } = nameof(BrakingCalculationInfo);
        public static dynamic BrakingInterpolate { get; set; }
        public static dynamic Cached { get; set; }
        public static dynamic CalculationReadyFlag { get; set; }
        public static dynamic DrawAnimation { get; set; }
        public static string DrawableIndex { get; set; } = nameof(DrawableIndex);
        public static string EnumerationIndex { get; set; } = nameof(EnumerationIndex);
        public static dynamic FinalEnumerationIndex { get; set; }
        public static dynamic FinalPosition { get; set; }
        public static string LineIndex { get; set; } = nameof(LineIndex);
        public static string MaxVelocity { get; set; } = nameof(MaxVelocity);
        public static string Position { get; set; } = nameof(Position);
        public static string PositionInReel { get; set; } = nameof(PositionInReel);
        public static string ProcessAnimation { get; set; } = nameof(ProcessAnimation);
        public static string ReelIndex { get; set; } = nameof(ReelIndex);
        public static string RelocatedFlag { get; set; } = nameof(RelocatedFlag);
        public static string Velocity { get; set; } = nameof(Velocity);
        public static string Visible { get; set; } = nameof(Visible);
    }
}
