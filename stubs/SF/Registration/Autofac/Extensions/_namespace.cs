// Stand-in written from the program's callers: namespace SF.Registration.Autofac.Extensions is used here but not held by this program.

namespace SF.Registration.Autofac.Extensions
{
}
