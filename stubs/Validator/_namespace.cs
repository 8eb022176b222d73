// Stand-in written from the program's callers: namespace Validator is used here but not held by this program.

namespace Validator
{
}
