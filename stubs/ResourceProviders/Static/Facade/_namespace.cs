// Stand-in written from the program's callers: namespace ResourceProviders.Static.Facade is used here but not held by this program.

namespace ResourceProviders.Static.Facade
{
}
