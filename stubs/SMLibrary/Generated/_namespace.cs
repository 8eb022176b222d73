// Stand-in written from the program's callers: namespace SMLibrary.Generated is used here but not held by this program.

namespace SMLibrary.Generated
{
}
