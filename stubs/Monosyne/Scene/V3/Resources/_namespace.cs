// Stand-in for the Monosyne.Scene.V3.Resources namespace, which 132's clan wall imports; no type of it is used there.
namespace Monosyne.Scene.V3.Resources
{
}
