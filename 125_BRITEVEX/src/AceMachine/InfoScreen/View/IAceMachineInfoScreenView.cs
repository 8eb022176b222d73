/*
 * Declares a paged info screen view with a Unit result. It has next and previous button events,
 * separate enabling of each button, an active dot index, and the sprite of the current page.
 */
using System;
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Sprite;


namespace BRITEVEX.AceMachine.InfoScreen.View
{
    public interface IAceMachineInfoScreenView : IContentViewWithResult<Unit, AbstractNode>
    {
        event Action NextButtonClicked;
        event Action PrevButtonClicked;

        void SetEnableNextButton(bool enable);
        void SetEnablePrevButton(bool enable);
        void SetDotActive(int index);
        void SetPageInfoSprite(SpriteFrameSheet sprite);
    }
}
