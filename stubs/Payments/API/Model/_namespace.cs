// Stand-in written from the program's callers: namespace Payments.API.Model is used here but not held by this program.

namespace Payments.API.Model
{
}
