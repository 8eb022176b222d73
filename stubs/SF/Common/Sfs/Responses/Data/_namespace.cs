// Stand-in written from the program's callers: namespace SF.Common.Sfs.Responses.Data is used here but not held by this program.

namespace SF.Common.Sfs.Responses.Data
{
}
