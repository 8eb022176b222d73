// Stand-in written from the program's callers: AutofacExtensions.Controllers.EndFreespinsPopup is used here but not held by this program.

namespace AutofacExtensions.Controllers
{
    public partial class EndFreespinsPopup
    {
    }
}
