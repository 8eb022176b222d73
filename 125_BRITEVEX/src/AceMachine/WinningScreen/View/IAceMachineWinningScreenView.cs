/*
 * Declares a winning screen view with a Unit result. It has an OK click event, adds big and small
 * item views, and turns the OK button on or off.
 */
using System;
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.AceMachine.WinningScreen.View
{
    internal interface IAceMachineWinningScreenView : IContentViewWithResult<Unit, AbstractNode>
    {
        event Action OkButtonClicked;

        void AddBigItem(AceMachineWinningScreenBigItemView item);
        void AddSmallItem(AceMachineWinningScreenSmallItemView item);
        void SetOkButtonActive(bool active);
    }
}
