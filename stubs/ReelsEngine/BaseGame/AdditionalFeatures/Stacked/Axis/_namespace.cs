// Stand-in written from the program's callers: namespace ReelsEngine.BaseGame.AdditionalFeatures.Stacked.Axis is used here but not held by this program.

namespace ReelsEngine.BaseGame.AdditionalFeatures.Stacked.Axis
{
}
