// Stand-in written from the program's callers: namespace MyToys.Components is used here but not held by this program.

namespace MyToys.Components
{
}
