// Stand-in for the Monosyne.Tools.Generator namespace, which 125/Stories' chapter title creator imports; no type of it is used there.
namespace Monosyne.Tools.Generator
{
}
