// Stand-in for the framework's reusable execution strategy (Core.Utils.ExecStrategy, made by Exec.CreateStrategy): Run
// wraps the given call in the strategies, the first innermost (so it sees a failure first), and runs it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Core.Utils
{
    public class ExecStrategy
    {
        private readonly IReadOnlyList<Func<Func<Task>, Func<Task>>> _strategies;

        public ExecStrategy(IEnumerable<Func<Func<Task>, Func<Task>>> strategies)
        {
            _strategies = strategies.ToList();
        }

        public Task Run(Func<Task> action)
        {
            var call = action;
            foreach (var strategy in _strategies)
                call = strategy(call);
            return call();
        }
    }
}
