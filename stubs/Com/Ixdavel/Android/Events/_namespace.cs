// Stand-in written from the program's callers: namespace Com.Ixdavel.Android.Events is used here but not held by this program.

namespace Com.Ixdavel.Android.Events
{
}
