// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.Icon is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class Icon
    {
        /// <summary>
        /// Each property here is a settable static int that reads 0 until assigned, so before setup
        /// every icon id equals every other. SCATTER and scatter are separate properties because C#
        /// names are case-sensitive, so setting one leaves the other unchanged.
        /// </summary>
        public static int SCATTER { get; set; }
        public static int bar { get; set; }
        public static int beige_rubber { get; set; }
        public static int black_rubber { get; set; }
        public static int blue_rubber { get; set; }
        public static int car { get; set; }
        public static int cherry { get; set; }
        public static int gear { get; set; }
        public static int grapes { get; set; }
        public static int lemon { get; set; }
        public static int low_value { get; set; }
        public static int orange { get; set; }
        public static int scatter { get; set; }
        public static int sticky_wild { get; set; }
        public static int tracks { get; set; }
        public static int watermelon { get; set; }
        public static int white_rubber { get; set; }
        public static int wild { get; set; }
    }
}
