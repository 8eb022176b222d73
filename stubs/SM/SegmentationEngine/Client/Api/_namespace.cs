// Stand-in written from the program's callers: namespace SM.SegmentationEngine.Client.Api is used here but not held by this program.

namespace SM.SegmentationEngine.Client.Api
{
}
