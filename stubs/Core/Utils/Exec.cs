// Stand-in for the framework's execution blocks (Core.Utils.Exec, ExecBuilder): a call wrapped in execution
// strategies (each With wraps the call built so far); Build runs the wrapped call. CreateStrategy makes a reusable
// strategy (ExecStrategy) from a list of them. A strategy either gives the wrapped call (SF's ExecutionStrategies) or runs it
// and gives its task (125's MachinesExecutionStrategies).
using System;
using System.Threading.Tasks;

namespace Core.Utils
{
    public static class Exec
    {
        public static ExecBuilder<T> AsyncBlock<T>(Func<Task<T>> block) => new ExecBuilder<T>(block);

        public static ExecBuilder AsyncBlock(Func<Task> block) => new ExecBuilder(block);

        /// <summary>A strategy made of the given ones: the first wraps the call, each next one wraps the call built so far.</summary>
        public static ExecStrategy CreateStrategy(params Func<Func<Task>, Func<Task>>[] strategies) => new ExecStrategy(strategies);
    }

    /// <summary>A block with no result, run with the strategies applied.</summary>
    public class ExecBuilder
    {
        private readonly Func<Task> _block;

        public ExecBuilder(Func<Task> block)
        {
            _block = block;
        }

        public ExecBuilder With(Func<Func<Task>, Func<Task>> strategy) => new ExecBuilder(strategy(_block));

        public Task Build() => _block();
    }

    public class ExecBuilder<T>
    {
        private readonly Func<Task<T>> _block;

        public ExecBuilder(Func<Task<T>> block)
        {
            _block = block;
        }

        public ExecBuilder<T> With(Func<Func<Task<T>>, Func<Task<T>>> strategy) => new ExecBuilder<T>(strategy(_block));

        /// <summary>A strategy that runs the call itself and gives its task (125's MachinesExecutionStrategies): the call built so far
        /// is handed to it each time the block runs.</summary>
        public ExecBuilder<T> With(Func<Func<Task<T>>, Task<T>> strategy)
        {
            var inner = _block;
            return new ExecBuilder<T>(() => strategy(inner));
        }

        public Task<T> Build() => _block();
    }
}
