// Stand-in written from the program's callers: namespace ApiCommunication.NETStandard.Response.Spin.Results.Combined is used here but not held by this program.

namespace ApiCommunication.NETStandard.Response.Spin.Results.Combined
{
}
