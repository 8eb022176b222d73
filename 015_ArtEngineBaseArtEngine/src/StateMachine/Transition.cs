/*
 * A link to a target state whose base IsActive always returns true; subclasses override it to
 * guard the move.
 */
namespace ArtEngine.Base.ArtEngine.StateMachine {
    public class Transition {
        public readonly State State;

        public Transition() {
        }

        public Transition(State state) {
            State = state;
        }

        public virtual bool IsActive() {
            return true;
        }
    }
}
