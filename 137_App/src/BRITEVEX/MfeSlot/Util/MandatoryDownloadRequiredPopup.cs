// Stand-in written from the program's callers: BRITEVEX.MfeSlot.Util.MandatoryDownloadRequiredPopup is used here but not held by this program.

namespace BRITEVEX.MfeSlot.Util
{
    public partial class MandatoryDownloadRequiredPopup
    {
    }
}
