// Stand-in for the framework's readable checks (SF.Common.Utils): null and negation checks as extension calls.
namespace SF.Common.Utils
{
    public static class CheckExtensions
    {
        public static bool IsNull(this object value) => value == null;

        public static bool NotNull(this object value) => value != null;

        public static bool Not(this bool value) => !value;

        public static bool IsFalse(this bool value) => !value;
    }
}
