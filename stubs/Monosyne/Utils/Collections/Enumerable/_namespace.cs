// Stand-in for the namespace Monosyne.Utils.Collections.Enumerable, which 125/Widgets' scroll presenter imports; none of its members are used.
namespace Monosyne.Utils.Collections.Enumerable
{
}
