// Stand-in written from the program's callers: namespace Core.Controllers.Infra.Views.Contracts is used here but not held by this program.

namespace Core.Controllers.Infra.Views.Contracts
{
}
