// Stand-in written from the program's callers: Components.Infra.SlotContext is used here but not held by this program.

namespace Components.Infra
{
    public partial class SlotContext
    {
    }
}
