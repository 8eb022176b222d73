// Stand-in written from the program's callers: namespace TrackingV2.Model is used here but not held by this program.

namespace TrackingV2.Model
{
}
