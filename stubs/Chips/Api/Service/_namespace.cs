// Stand-in written from the program's callers: namespace Chips.Api.Service is used here but not held by this program.

namespace Chips.Api.Service
{
}
