/*
 * Coins reward popup: a PopupV3 of Unit plus a win amount setter.
 */
using Monosyne;
using SF.Common.UI;

namespace BRITEVEX.Stories.Views.Common
{
    public interface IStoriesCoinsRewardPopup
    {
        PopupV3<Unit> ViewContainer { get; }
        void SetWinAmount(double win);
    }
}
