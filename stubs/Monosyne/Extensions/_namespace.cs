// Stand-in for the Monosyne engine's extension namespace (its callers import it; none of its members are used).
namespace Monosyne.Extensions
{
}
