/*
 * Hold on popup view raising done and keep playing events. For each confirmation layout it has a
 * description setter and a show method, and the shiny and last acts descriptions take two lines.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.HoldOnScreen.View
{
    internal interface IElevatorMiniGameHoldOnPopup : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
        event Action DoneClicked;
        event Action KeepPlayingClicked;

        void SetUntilShinyDescription(string description);
        void SetShinyActDescription(string descriptionLine1, string descriptionLine2);
        void SetLastActsDescription(string descriptionLine1, string descriptionLine2);
        void ShowUntilShinyAct();
        void ShowShinyAct();
        void ShowLastActs();
    }
}
