// Stand-in written from the program's callers: Components.ActionPlanBuilderComponent is used here but not held by this program.

namespace Components
{
    public partial class ActionPlanBuilderComponent
    {
    }
}
