// Stand-in written from the program's callers: AutofacExtensions.Controllers.EndFreespinsWithCoinsSharePopupComponentHolder is used here but not held by this program.

namespace AutofacExtensions.Controllers
{
    public partial class EndFreespinsWithCoinsSharePopupComponentHolder
    {
    }
}
