// Stand-in for the namespace Monosyne.Tools.Tween, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace Monosyne.Tools.Tween
{
}
