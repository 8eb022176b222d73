// Stand-in written from the program's callers: API.Model.EligibilityStatus is used here but not held by this program.

namespace API.Model
{
    public partial class EligibilityStatus
    {
    }
}
