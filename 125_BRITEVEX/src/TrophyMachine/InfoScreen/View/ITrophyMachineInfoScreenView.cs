/*
 * Paged info screen view. Next and previous clicks arrive as events, and the presenter enables
 * each button, marks the active dot by index and sets the page sprite.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using Monosyne.Sprite;

namespace BRITEVEX.TrophyMachine.InfoScreen.View
{
    public interface ITrophyMachineInfoScreenView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action NextButtonClicked;
        event Action PrevButtonClicked;

        void SetEnableNextButton(bool enable);
        void SetEnablePrevButton(bool enable);
        void SetDotActive(int index);
        void SetPageInfoSprite(SpriteFrameSheet sprite);
    }
}
