// Stand-in written from the program's callers: namespace NGC_to_NRE_facad.Common.Helpers.Core is used here but not held by this program.

namespace NGC_to_NRE_facad.Common.Helpers.Core
{
}
