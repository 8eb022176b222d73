// Stand-in for the engine's namespace Monosyne.Pattern: 108's StoreRootController imports it and uses none of its types.

namespace Monosyne.Pattern
{
}
