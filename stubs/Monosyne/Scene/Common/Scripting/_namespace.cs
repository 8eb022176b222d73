// The Monosyne.Scene.Common.Scripting namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace Monosyne.Scene.Common.Scripting
{
}
