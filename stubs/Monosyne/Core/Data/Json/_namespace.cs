// Stand-in for the namespace Monosyne.Core.Data.Json, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace Monosyne.Core.Data.Json
{
}
