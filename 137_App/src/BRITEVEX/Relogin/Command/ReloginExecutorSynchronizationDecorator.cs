using System.Threading.Tasks;
using BRITEVEX.Relogin.API;

namespace BRITEVEX.Relogin.Command
{
    /// <summary>
    /// The program's IReloginExecutor around the platform's executor (075 registers it so): relogins asked for while one
    /// runs join the running one instead of signing in again.
    /// </summary>
    public class ReloginExecutorSynchronizationDecorator : IReloginExecutor
    {
        private readonly IReloginExecutor _executor;
        private readonly object _sync = new object();
        private Task _running;

        public ReloginExecutorSynchronizationDecorator(IReloginExecutor executor)
        {
            _executor = executor;
        }

        public Task Execute(string source)
        {
            lock (_sync)
            {
                if (_running == null || _running.IsCompleted)
                    _running = _executor.Execute(source);
                return _running;
            }
        }
    }
}
