// Stand-in for the engine's debug switches (Monosyne.Dev.DebugOptions): process-wide flags of the engine's debug aids
// (the dispose tracker, which the engine stand-in does not have, so the flag is only kept).
namespace Monosyne.Dev
{
    public static class DebugOptions
    {
        public static bool DisableDisposeTracker { get; set; }
    }
}
