// Stand-in written from the program's callers: namespace StaticAssetsLoadingSettings is used here but not held by this program.

namespace StaticAssetsLoadingSettings
{
}
