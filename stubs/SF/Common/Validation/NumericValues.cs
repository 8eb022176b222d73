// Stand-in for the framework's validation bounds (SF.Common.Validation.NumericValues).
namespace SF.Common.Validation
{
    public static class NumericValues
    {
        public const int ZERO = 0;
    }
}
