/*
 * Adapts the generic ResponseHolder of SpinResponseEx to IResponseHolder. Both properties forward
 * to the wrapped holder on every read, so they reflect its current and previous responses.
 */
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components
{
    public class ResponseHolder : IResponseHolder
    {
        private readonly ResponseHolder<SpinResponseEx> _responseHolder;

        public ResponseHolder(ResponseHolder<SpinResponseEx> responseHolder)
        {
            _responseHolder = responseHolder;
        }

        public SpinResponseEx CurrentResponse => _responseHolder.CurrentResponse;

        public SpinResponseEx PreviousResponse => _responseHolder.PreviousResponse;
    }
}
