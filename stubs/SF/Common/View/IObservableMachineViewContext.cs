// Stand-in for the framework's machine view context contract (SF.Common.View.IObservableMachineViewContext): the view
// context of the slot machine on screen.
namespace SF.Common.View
{
    public interface IObservableMachineViewContext
    {
        ViewContext ViewContext { get; }
    }
}
