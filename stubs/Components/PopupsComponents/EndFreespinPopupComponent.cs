// Stand-in written from the program's callers: Components.PopupsComponents.EndFreespinPopupComponent is used here but not held by this program.

namespace Components.PopupsComponents
{
    public partial class EndFreespinPopupComponent
    {
    }
}
