// Written from the program's callers: BRITEVEX.Machines.Networking.Common.MachinesRequestResult<T>, the outcome of a machine request: the
// server's result (completed), or one of the two shared fallbacks the execution strategies return instead, CancelledResult (the
// player or an error stopped it) and InvalidResult (the server refused it, e.g. a bonus already played).
namespace BRITEVEX.Machines.Networking.Common
{
    public class MachinesRequestResult<T>
    {
        private enum Outcome
        {
            Completed,
            Cancelled,
            Invalid
        }

        private readonly Outcome _outcome;

        public MachinesRequestResult(T result)
            : this(result, Outcome.Completed)
        {
        }

        private MachinesRequestResult(T result, Outcome outcome)
        {
            Result = result;
            _outcome = outcome;
        }

        public static MachinesRequestResult<T> CancelledResult { get; } = new MachinesRequestResult<T>(default(T), Outcome.Cancelled);

        public static MachinesRequestResult<T> InvalidResult { get; } = new MachinesRequestResult<T>(default(T), Outcome.Invalid);

        public T Result { get; }

        public bool IsCompleted => _outcome == Outcome.Completed;

        public bool IsCancelled => _outcome == Outcome.Cancelled;

        public bool IsInvalid => _outcome == Outcome.Invalid;
    }
}
