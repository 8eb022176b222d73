// Stand-in for the namespace Melretix.Popups, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace Melretix.Popups
{
}
