// Stand-in written from the program's callers: namespace API.Model.Data is used here but not held by this program.

namespace API.Model.Data
{
}
