// Stand-in written from the program's callers: namespace DynamicConfig.API is used here but not held by this program.

namespace DynamicConfig.API
{
}
