using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Game.Recovery.View
{
    /// <summary>The "something went wrong" popup shown when a game can't be restored (ElevatorMiniGameRecoveryPopupView);
    /// shown modally, it resolves with Unit when closed.</summary>
    public interface IElevatorMiniGameRecoveryPopupView : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
    }
}
