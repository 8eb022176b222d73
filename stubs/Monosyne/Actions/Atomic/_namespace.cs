// The Monosyne.Actions.Atomic namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace Monosyne.Actions.Atomic
{
}
