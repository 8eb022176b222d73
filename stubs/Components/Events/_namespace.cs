// Stand-in written from the program's callers: namespace Components.Events is used here but not held by this program.

namespace Components.Events
{
}
