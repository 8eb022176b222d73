// Stand-in written from the program's callers: Monosyne.Actions.Interval.Params is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class Params
    {
        public static dynamic ScatterIcons { get; set; }
        public static dynamic WildIcons { get; set; }
    }
}
