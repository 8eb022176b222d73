// Stand-in for the Monosyne.V3.Scenes namespace, which 125's SkuHandler icon factories import; no type of it is used there.
namespace Monosyne.V3.Scenes
{
}
