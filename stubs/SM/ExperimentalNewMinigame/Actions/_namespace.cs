// Stand-in written from the program's callers: namespace SM.ExperimentalNewMinigame.Actions is used here but not held by this program.

namespace SM.ExperimentalNewMinigame.Actions
{
}
