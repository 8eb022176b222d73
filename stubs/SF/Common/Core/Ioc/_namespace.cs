// Stand-in written from the program's callers: namespace SF.Common.Core.Ioc is used here but not held by this program.

namespace SF.Common.Core.Ioc
{
}
