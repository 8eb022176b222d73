// Stand-in written from the program's callers: namespace ReelsEngine.ObjectModel.Trackers.BaseTrackers is used here but not held by this program.

namespace ReelsEngine.ObjectModel.Trackers.BaseTrackers
{
}
