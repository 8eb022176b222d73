// The Monosyne.Scene.V3.Formatters namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace Monosyne.Scene.V3.Formatters
{
}
