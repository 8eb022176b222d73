// Stand-in written from the program's callers: namespace ApiCommunication.API.Asc is used here but not held by this program.

namespace ApiCommunication.API.Asc
{
}
