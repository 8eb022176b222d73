// Stand-in written from the program's callers: namespace Model.FeatureEvent is used here but not held by this program.

namespace Model.FeatureEvent
{
}
