// The Monosyne.Scene.Common.Message namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace Monosyne.Scene.Common.Message
{
}
