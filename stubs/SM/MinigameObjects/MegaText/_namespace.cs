// Stand-in written from the program's callers: namespace SM.MinigameObjects.MegaText is used here but not held by this program.

namespace SM.MinigameObjects.MegaText
{
}
