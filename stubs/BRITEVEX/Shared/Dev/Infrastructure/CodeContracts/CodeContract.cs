// Stand-in written from the program's callers: BRITEVEX.Shared.Dev.Infrastructure.CodeContracts.CodeContract is used here but not held by this program.

namespace BRITEVEX.Shared.Dev.Infrastructure.CodeContracts
{
    public partial class CodeContract
    {
        public static void NotNull(dynamic eventBusPublisher, string arg1) { }
    }
}
