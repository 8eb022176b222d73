// Stand-in for the framework's showing behaviour contract (SF.Common.UI.IShowingBehavior<T>): how a view context
// shows a view (fade, scale, snapshot behind it...): Show puts the view on a holder node until the returned token is
// disposed (352's jackpot popup is shown so; 125's jackpot info behaviour is one).
namespace SF.Common.UI
{
    public interface IShowingBehavior<T>
    {
        System.IDisposable Show(Monosyne.Scene.V3.AbstractNode holder, T view);
    }
}
