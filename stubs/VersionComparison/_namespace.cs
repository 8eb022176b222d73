// Stand-in written from the program's callers: namespace VersionComparison is used here but not held by this program.

namespace VersionComparison
{
}
