// Stand-in written from the program's callers: namespace Api.Model is used here but not held by this program.

namespace Api.Model
{
}
