// Stand-in written from the program's callers: namespace RemoteResourcesExtensions.Assets is used here but not held by this program.

namespace RemoteResourcesExtensions.Assets
{
}
