// The Monosyne.Scene.V3.Api.Actions namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace Monosyne.Scene.V3.Api.Actions
{
}
