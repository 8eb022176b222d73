// Stand-in written from the program's callers: namespace SF.Common.Controllers.Infra.Errors is used here but not held by this program.

namespace SF.Common.Controllers.Infra.Errors
{
}
