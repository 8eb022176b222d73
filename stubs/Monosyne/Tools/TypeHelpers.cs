// Stand-in for the Monosyne engine's type helpers (Monosyne.Tools.TypeHelpers), which 060's views import statically;
// they call none of them.
namespace Monosyne.Tools
{
    public static class TypeHelpers
    {
    }
}
