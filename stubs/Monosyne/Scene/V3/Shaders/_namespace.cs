// Stand-in for the Monosyne.Scene.V3.Shaders namespace, which 125/FeatureOffer's double offer popup imports; no type of it is used there.
namespace Monosyne.Scene.V3.Shaders
{
}
