// Stand-in for the framework's vector helpers (BRITEVEX.VectorHelpers), which 060's arena intro view imports
// statically; it calls none of them.
namespace BRITEVEX
{
    public static class VectorHelpers
    {
    }
}
