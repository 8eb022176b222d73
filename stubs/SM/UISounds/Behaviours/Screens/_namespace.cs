// Stand-in written from the program's callers: namespace SM.UISounds.Behaviours.Screens is used here but not held by this program.

namespace SM.UISounds.Behaviours.Screens
{
}
