// Stand-in written from the program's callers: namespace ReelsEngine.BaseGame.CustomFeatures.OversizedSymbol is used here but not held by this program.

namespace ReelsEngine.BaseGame.CustomFeatures.OversizedSymbol
{
}
