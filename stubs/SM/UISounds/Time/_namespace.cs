// Stand-in written from the program's callers: namespace SM.UISounds.Time is used here but not held by this program.

namespace SM.UISounds.Time
{
}
