// Stand-in written from the program's callers: SF.Common.Screen.AspectType is used here but not held by this program.

namespace SF.Common.Screen
{
    public partial class AspectType
    {
        public static dynamic Default { get; set; }
        public static dynamic LongScreen21x9 { get; set; }
        public static dynamic LowLongScreen16x9 { get; set; }
        public static global::SF.Common.Screen.AspectType Unknown { get; set; }
        public static global::SF.Common.Screen.AspectType _16x10 { get; set; }
        public static global::SF.Common.Screen.AspectType _4_3 { get; set; }
    }
}
