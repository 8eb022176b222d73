// Stand-in written from the program's callers: namespace Core.Http.Model is used here but not held by this program.

namespace Core.Http.Model
{
}
