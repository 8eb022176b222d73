// Stand-in for the Monosyne engine's batch state stack (Monosyne.Graphics.BatchStateManager): the states pushed for the
// draws that follow, the top one read back.
using System.Collections.Generic;

namespace Monosyne.Graphics
{
    public class BatchStateManager
    {
        private readonly Stack<BatchStates> _states = new Stack<BatchStates>();

        public BatchStates PeekStates() => _states.Count > 0 ? _states.Peek() : default(BatchStates);

        public void PushStates(BatchStates states) => _states.Push(states);

        /// <summary>Pushes the blend state and effect given as the states of the next draws.</summary>
        public void PushStates(BlendState blendState, Effects.Effect effect) =>
            PushStates(new BatchStates { BlendState = blendState, Effect = effect });

        public BatchStates PopStates() => _states.Pop();
    }
}
