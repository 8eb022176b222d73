// The framework's view exceptions namespace, which 125/CasinoGuard's raid alert controller imports; no type of it is used in the build.
namespace SF.Common.View.Exceptions
{
}
