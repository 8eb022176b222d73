// Stand-in for the Monosyne.Scene.V3.Loader namespace, which 084's news feed imports; no type of it is used there.
namespace Monosyne.Scene.V3.Loader
{
}
