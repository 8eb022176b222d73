// Stand-in for the framework's state machine presenter (BRITEVEX.Viper.Extensions.FSMPresenter<TResult>): a presenter
// whose states are child presenters, one at a time. SwitchState ends the state running (if any) and starts the given
// one as its child (given a value for its constructor, where one is given); the machine completes as its subclass says.
namespace BRITEVEX.Viper.Extensions
{
    public abstract class FSMPresenter<TResult> : PresenterBase<TResult>
    {
        private PresenterBase _state;

        protected TState SwitchState<TState>() where TState : PresenterBase
        {
            RemoveChild(_state);
            var state = AddChild<TState>();
            _state = state;
            return state;
        }

        protected TState SwitchState<TState, TParam>(TParam param) where TState : PresenterBase
        {
            RemoveChild(_state);
            var state = AddChild<TState, TParam>(param);
            _state = state;
            return state;
        }
    }
}
