/*
 * Popup view contract: a cancellable, disposable content view on an AbstractNode whose result is
 * Unit, carrying no value.
 */
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using System;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.View
{
    internal interface IElevatorMiniGamePopup : IContentViewWithResult<Monosyne.Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
        void ShowElements();
        void HideElements();
    }
}
