// Stand-in for the Monosyne engine's action core namespace (its callers import it; none of its members are used).
namespace Monosyne.Actions.Core
{
}
