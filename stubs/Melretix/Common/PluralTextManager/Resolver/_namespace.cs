// Stand-in written from the program's callers: namespace Melretix.Common.PluralTextManager.Resolver is used here but not held by this program.

namespace Melretix.Common.PluralTextManager.Resolver
{
}
