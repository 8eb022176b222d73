/*
 * The lifecycle hooks are empty; the class only exposes LoadTask, which stays pending until
 * CompleteLoad sets it to true.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.Dashes.Common.Controller
{
    public class DashesSubFeatureControllerBase : ControllerBase
    {
        public Task<bool> LoadTask => _loadTcs.Task;

        private readonly TaskCompletionSource<bool> _loadTcs = new TaskCompletionSource<bool>();

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesSubFeatureControllerBase));

        public void CompleteLoad()
        {
            Log.Info($"{GetType()} completed load.");
            // TaskCompletionSource.SetResult throws InvalidOperationException if the task is
            // already complete, so CompleteLoad must be called only once.
            _loadTcs.SetResult(true);
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
