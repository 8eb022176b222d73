// Stand-in written from the program's callers: namespace SF.Common.Image is used here but not held by this program.

namespace SF.Common.Image
{
}
