// Stand-in written from the program's callers: BRITEVEX.MfeSlot.Util.UtilExtensions is used here but not held by this program.

namespace BRITEVEX.MfeSlot.Util
{
    public static partial class UtilExtensions
    {
        public static void PublishSimple(this global::EventBus.IEventBusPublisher self, string arg0, string arg1) { }
        public static dynamic SetMachineDownloadErrorText(this global::BRITEVEX.CommonViews.Popups.ConnectionLostPopup self, string name) => default;
    }
}
