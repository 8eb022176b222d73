// Stand-in for the namespace Monosyne.Tween.Lib, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace Monosyne.Tween.Lib
{
}
