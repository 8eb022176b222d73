// Stand-in written from the program's callers: namespace EventBus.Extensions.Infra is used here but not held by this program.

namespace EventBus.Extensions.Infra
{
}
