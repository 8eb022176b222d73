// Stand-in for the Monosyne.Scene.ClassicV3 namespace, which 084's news feed imports; no type of it is used there.
namespace Monosyne.Scene.ClassicV3
{
}
