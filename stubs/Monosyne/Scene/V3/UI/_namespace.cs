// Stand-in for the namespace Monosyne.Scene.V3.UI, which 041 (the mascot item list) imports; no type of it is used there.
namespace Monosyne.Scene.V3.UI
{
}
