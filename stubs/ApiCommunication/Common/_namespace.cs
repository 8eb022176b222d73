// Stand-in written from the program's callers: namespace ApiCommunication.Common is used here but not held by this program.

namespace ApiCommunication.Common
{
}
