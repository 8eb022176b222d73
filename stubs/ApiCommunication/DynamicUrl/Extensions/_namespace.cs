// Stand-in written from the program's callers: namespace ApiCommunication.DynamicUrl.Extensions is used here but not held by this program.

namespace ApiCommunication.DynamicUrl.Extensions
{
}
