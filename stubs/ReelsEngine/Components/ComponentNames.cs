// Stand-in written from the program's callers: ReelsEngine.Components.ComponentNames is used here but not held by this program.

namespace ReelsEngine.Components
{
    public partial class ComponentNames
    {
        public static string AccelerationInterpolate { get; set; }
        public static string BrakingCalculationInfo { get; set; }
        public static dynamic BrakingInterpolate { get; set; }
        public static dynamic Cached { get; set; }
        public static dynamic CalculationReadyFlag { get; set; }
        public static dynamic DrawAnimation { get; set; }
        public static string DrawableIndex { get; set; }
        public static string EnumerationIndex { get; set; }
        public static dynamic FinalEnumerationIndex { get; set; }
        public static dynamic FinalPosition { get; set; }
        public static string LineIndex { get; set; }
        public static string MaxVelocity { get; set; }
        public static string Position { get; set; }
        public static string PositionInReel { get; set; }
        public static string ProcessAnimation { get; set; }
        public static string ReelIndex { get; set; }
        public static string RelocatedFlag { get; set; }
        public static string Velocity { get; set; }
        public static string Visible { get; set; }
    }
}
