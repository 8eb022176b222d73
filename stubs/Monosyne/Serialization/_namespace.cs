// Stand-in for the framework's namespace Monosyne.Serialization: 024 names it; nothing it uses from it is in the build.
namespace Monosyne.Serialization
{
}
