// Stand-in for the namespace Core.Common.Extensions, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace Core.Common.Extensions
{
}
