// The respin feature's count (BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Implementations.FeatureRespinCountCommandFactory),
// written from its caller (machine 510's respin set): a command giving the respins the response has left.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Implementations
{
    public partial class FeatureRespinCountCommandFactory : IRespinCountCommandFactory
    {
        /// <summary>
        /// Builds a new command per call, bound to that response; nothing is read until the command
        /// executes.
        /// </summary>
        public ICommandWithResult<int> GetRespinCountCommand(SpinResponseEx responseEx) => new FeatureRespinCountCommand(responseEx);

        private sealed class FeatureRespinCountCommand : ICommandWithResult<int>
        {
            private readonly SpinResponseEx _response;

            public FeatureRespinCountCommand(SpinResponseEx response)
            {
                _response = response;
            }

            public int Result { get; private set; }

            public void Execute()
            {
                // A null response or a null Respin gives 0 through the null-conditional chain; a
                // response with RespinLeft 3 gives 3.
                Result = _response?.Respin?.RespinLeft ?? 0;
            }

            public T GetCommandResult<T>()
            {
                // Executes again on each call, so the result reflects the response's current
                // RespinLeft rather than a value computed earlier.
                Execute();
                // Boxes the int and unboxes it as T, which works for int or object, while
                // GetCommandResult<long> throws InvalidCastException because a boxed int does not
                // unbox to long.
                return (T)(object)Result;
            }
        }
    }
}
