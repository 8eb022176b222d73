// Stand-in for the framework's namespace Monosyne.MathPrimitive: 060 names it; nothing it uses from it is in the build.
namespace Monosyne.MathPrimitive
{
}
