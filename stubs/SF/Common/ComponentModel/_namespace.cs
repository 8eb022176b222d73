// Stand-in written from the program's callers: namespace SF.Common.ComponentModel is used here but not held by this program.

namespace SF.Common.ComponentModel
{
}
