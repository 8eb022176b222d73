// Stand-in written from the program's callers: namespace Configurations.Storage is used here but not held by this program.

namespace Configurations.Storage
{
}
