// Stand-in written from the program's callers: SlotEngine.SlotEngineExtensions is used here but not held by this program.

namespace SlotEngine
{
    public static partial class SlotEngineExtensions
    {
        public static void CalculateWorldParams(this global::Monosyne.Scene.V3.ColorCorrectionModel self) { }
    }
}
