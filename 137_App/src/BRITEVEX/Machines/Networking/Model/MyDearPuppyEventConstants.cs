// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.MyDearPuppyEventConstants is used here but not held by this program.
// Machine 444's simple event ids: the early hide of the free-spins indicator, as its free-spins animation dispatches it.

namespace BRITEVEX.Machines.Networking.Model
{
    public static class MyDearPuppyEventConstants
    {
        public const string EarlyHideFreespinsIndicatorEvent = "EarlyHideFreespinsIndicatorEvent";
    }
}
