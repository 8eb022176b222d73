// Stand-in written from the program's callers: namespace Plural is used here but not held by this program.

namespace Plural
{
}
