// Stand-in for the framework's task result nodes (SF.Common.Utils.TaskResultNode): the steps of a flow (such as
// the login's loading steps), each run once, that leave named results for the steps after them.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SF.Common.Utils.TaskResultNode
{
    public abstract class TaskResultNodeBase
    {
        private ConcurrentDictionary<string, object> _results = new ConcurrentDictionary<string, object>();

        public abstract Task Execute();

        /// <summary>The result a step of the flow left under the key; null when none did.</summary>
        protected object GetResult(string key) => _results.TryGetValue(key, out var value) ? value : null;

        protected void SetResult(string key, object value) => _results[key] = value;

        internal void ShareResults(ConcurrentDictionary<string, object> results) => _results = results;
    }

    /// <summary>
    /// Runs steps one after another over one set of results, as a flow chains its steps: each on the thread the flow
    /// runs on (the login's steps on the game's thread, where the saved flags reach their listeners).
    /// </summary>
    public class TaskResultNodeChain
    {
        private readonly TaskResultNodeBase[] _nodes;

        public TaskResultNodeChain(params TaskResultNodeBase[] nodes)
        {
            _nodes = nodes;
        }

        public async Task<IReadOnlyDictionary<string, object>> Execute()
        {
            var results = new ConcurrentDictionary<string, object>();
            foreach (var node in _nodes)
            {
                node.ShareResults(results);
                await node.Execute();
            }
            return results;
        }
    }
}
