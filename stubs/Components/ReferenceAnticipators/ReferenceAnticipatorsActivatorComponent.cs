// Stand-in written from the program's callers: Components.ReferenceAnticipators.ReferenceAnticipatorsActivatorComponent is used here but not held by this program.

namespace Components.ReferenceAnticipators
{
    public partial class ReferenceAnticipatorsActivatorComponent
    {
    }
}
