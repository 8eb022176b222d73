// Stand-in written from the program's callers: namespace SM.SegmentationEngine is used here but not held by this program.

namespace SM.SegmentationEngine
{
}
