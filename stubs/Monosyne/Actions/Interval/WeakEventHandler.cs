// Stand-in written from the program's callers: Monosyne.Actions.Interval.WeakEventHandler is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class WeakEventHandler
    {
        public static global::System.Action Make<T1, T2>(object sender, global::BRITEVEX.Machines.Slots.Components.Actions.WaitForAction arg1, global::System.Action<dynamic> arg2, global::System.Action<dynamic, dynamic> arg3) => default;
        public static dynamic Make<T1, T2, T3>(object sender, dynamic arg1, global::System.Action<dynamic, dynamic> arg2, global::System.Action<dynamic, dynamic> arg3) => default;
    }
}
