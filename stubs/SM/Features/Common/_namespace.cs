// Stand-in written from the program's callers: namespace SM.Features.Common is used here but not held by this program.

namespace SM.Features.Common
{
}
