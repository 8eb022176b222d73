// Stand-in for the Monosyne.Scene.V3.Operations namespace, which 125/Stories' service imports; no type of it is used there.
namespace Monosyne.Scene.V3.Operations
{
}
