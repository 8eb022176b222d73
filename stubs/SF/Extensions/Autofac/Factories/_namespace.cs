// Stand-in written from the program's callers: namespace SF.Extensions.Autofac.Factories is used here but not held by this program.

namespace SF.Extensions.Autofac.Factories
{
}
