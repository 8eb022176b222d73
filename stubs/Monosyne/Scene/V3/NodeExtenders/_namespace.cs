// Stand-in for the Monosyne.Scene.V3.NodeExtenders namespace, which 125/PetBook imports; no type of it is used there.
namespace Monosyne.Scene.V3.NodeExtenders
{
}
