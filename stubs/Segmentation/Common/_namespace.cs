// Stand-in written from the program's callers: namespace Segmentation.Common is used here but not held by this program.

namespace Segmentation.Common
{
}
