// Stand-in for the namespace Monosyne.Components.Widgets, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace Monosyne.Components.Widgets
{
}
