// Stand-in written from the program's callers: namespace SF.Segmentation is used here but not held by this program.

namespace SF.Segmentation
{
}
