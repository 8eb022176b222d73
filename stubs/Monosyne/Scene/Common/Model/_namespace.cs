// The Monosyne.Scene.Common.Model namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace Monosyne.Scene.Common.Model
{
}
