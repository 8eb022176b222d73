// Stand-in for the namespace Prinonia.Popups, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace Prinonia.Popups
{
}
