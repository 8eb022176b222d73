// Stand-in for the namespace Monosyne.Interfaces, which 125/SelfTest imports; none of its members are used.
namespace Monosyne.Interfaces
{
}
