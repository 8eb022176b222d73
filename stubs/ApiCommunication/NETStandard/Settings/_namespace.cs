// Stand-in written from the program's callers: namespace ApiCommunication.NETStandard.Settings is used here but not held by this program.

namespace ApiCommunication.NETStandard.Settings
{
}
