// Stand-in written from the program's callers: namespace Features.FeatureEvent is used here but not held by this program.

namespace Features.FeatureEvent
{
}
