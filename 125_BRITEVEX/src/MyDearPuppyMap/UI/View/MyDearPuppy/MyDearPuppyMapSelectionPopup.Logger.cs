/*
 * Part of the popup class holding one static logger named after the class and shared by all
 * instances.
 */
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;
using XLog;

namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{
    public partial class MyDearPuppyMapSelectionPopup : PopupV3<bool>, IAnimationPlayerLogger, IMapSelectionPopup
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(MyDearPuppyMapSelectionPopup));
    }
}
