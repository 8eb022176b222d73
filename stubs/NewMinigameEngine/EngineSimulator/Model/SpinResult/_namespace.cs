// Stand-in written from the program's callers: namespace NewMinigameEngine.EngineSimulator.Model.SpinResult is used here but not held by this program.

namespace NewMinigameEngine.EngineSimulator.Model.SpinResult
{
}
