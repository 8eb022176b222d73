// Stand-in written from the program's callers: namespace Core.Api.Client.Requesters is used here but not held by this program.

namespace Core.Api.Client.Requesters
{
}
