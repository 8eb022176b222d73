/*
 * Tutorial end popup view: a cancellable, disposable content view with a Unit result, exposing the
 * scene game and an info placeholder.
 */
using SF.Common.Navigation;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;
using System;

namespace BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.View
{
    public interface IElevatorMiniGameTutorialEndPopupView : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
        Monosyne.Game SceneGame { get; }
        ContainerNode InfoPlaceholder { get; }
    }
}
