// Stand-in written from the program's callers: namespace JsonParser.Implementation.Extensions is used here but not held by this program.

namespace JsonParser.Implementation.Extensions
{
}
