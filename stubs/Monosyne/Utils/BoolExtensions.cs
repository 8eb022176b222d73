// Stand-in for the Monosyne engine's bool helper (Monosyne.Utils): the negation, as a condition reads it.
namespace Monosyne.Utils
{
    public static class BoolExtensions
    {
        public static bool IsFalse(this bool value) => !value;
    }
}
