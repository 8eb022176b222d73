// Stand-in written from the program's callers: BRITEVEX.MfeSlot.Util.UtilExtensions is used here but not held by this program.

namespace BRITEVEX.MfeSlot.Util
{
    public static partial class UtilExtensions
    {
        public static dynamic SetMachineDownloadErrorText(this global::BRITEVEX.CommonViews.Popups.ConnectionLostPopup self, string name) => default;
    }
}
