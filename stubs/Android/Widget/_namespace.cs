// Stand-in written from the program's callers: namespace Android.Widget is used here but not held by this program.

namespace Android.Widget
{
}
