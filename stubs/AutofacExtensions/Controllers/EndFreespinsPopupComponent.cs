// Stand-in written from the program's callers: AutofacExtensions.Controllers.EndFreespinsPopupComponent is used here but not held by this program.

namespace AutofacExtensions.Controllers
{
    public partial class EndFreespinsPopupComponent
    {
    }
}
