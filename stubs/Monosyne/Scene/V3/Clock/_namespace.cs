// Stand-in for the namespace Monosyne.Scene.V3.Clock, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace Monosyne.Scene.V3.Clock
{
}
