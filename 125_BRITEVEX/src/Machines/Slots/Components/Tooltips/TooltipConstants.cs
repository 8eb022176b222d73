/*
 * Shared strings for tooltips: two event names and five state names.
 */
namespace BRITEVEX.Machines.Slots.Components.Tooltips
{
    public static class TooltipConstants
    {
        public const string StartGameEvent = "START_GAME_EVENT";
        public const string SpinEvent = "SPIN_EVENT";

        /// <summary>
        /// The state names are lower case, and string equality in C# is case-sensitive by default,
        /// so they must match exactly.
        /// </summary>
        public const string ShowState = "show";
        public const string HideState = "hide";
        public const string DefaultState = "default";
        public const string IdleState = "idle";
        public const string StaticState = "static";
    }
}
