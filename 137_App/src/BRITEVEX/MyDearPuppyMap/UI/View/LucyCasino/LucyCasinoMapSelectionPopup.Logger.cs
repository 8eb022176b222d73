// The Lucy casino map popup's logger, which its animation log calls and no piece of it holds; as the puppy popup's.
using XLog;

namespace BRITEVEX.MyDearPuppyMap.UI.View.LucyCasino
{
    public partial class LucyCasinoMapSelectionPopup
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(LucyCasinoMapSelectionPopup));
    }
}
