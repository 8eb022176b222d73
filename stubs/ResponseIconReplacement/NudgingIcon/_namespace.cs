// Stand-in written from the program's callers: namespace ResponseIconReplacement.NudgingIcon is used here but not held by this program.

namespace ResponseIconReplacement.NudgingIcon
{
}
