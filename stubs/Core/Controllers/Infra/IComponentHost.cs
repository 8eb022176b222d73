// Stand-in written from the program's callers: Core.Controllers.Infra.IComponentHost is used here but not held by this program.

namespace Core.Controllers.Infra
{
    public partial class IComponentHost
    {
    }
}
