// Stand-in for the engine's core class (Monosyne.Core.Core), which 125/PiggyBank names by an alias; no member of it is used there.
namespace Monosyne.Core
{
    public static class Core
    {
    }
}
