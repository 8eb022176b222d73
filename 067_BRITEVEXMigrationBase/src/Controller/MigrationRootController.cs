/*
 * Waits for the arena scene to be initialized and then runs the migration intro check. Starting
 * subscribes to the "SceneInitialized" event on the "BRITEVEX.Arena" topic. The handler disposes
 * that subscription, adopts the delivered view context, and marshals the check through the thread
 * environment, logging any fault. Stopping disposes the subscription if one is held.
 */
using System;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Migration.Base.Command;
using XLog;
using EventBus;
using Monosyne.Ext;
using Monosyne.Threading;

namespace BRITEVEX.Migration.Base.Controller
{
    public class MigrationRootController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MigrationRootController");

        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IThreadEnvironment _threadEnvironment;
        private IDisposable _subscription;
        
        public MigrationRootController(ICommandFactory commandFactory, IEventBusSubscriber eventBusSubscriber, IThreadEnvironment threadEnvironment)
        {
            _commandFactory = commandFactory;
            _eventBusSubscriber = eventBusSubscriber;
            _threadEnvironment = threadEnvironment;
        }
        
        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscription = _eventBusSubscriber.Subscribe<IViewContext>("BRITEVEX.Arena", "SceneInitialized", OnArenaInitialized);
        }

        private void OnArenaInitialized(IViewContext viewContext)
        {
            // The subscription is disposed before anything else, so later SceneInitialized events
            // stop reaching this handler.
            _subscription.Dispose();
            SetViewContext(viewContext);
            _threadEnvironment.MarshalAsync(() =>
            {
                // The continuation runs only when the task faults, so a successful check logs
                // nothing here, and a failure is logged but not rethrown.
                CheckMigrationIntroduction(viewContext).ContinueWith(
                    t => Log.Error("Check migration introduction failed: " + t.Exception),
                    System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            });
        }
        
        private System.Threading.Tasks.Task CheckMigrationIntroduction(IViewContext viewContext)
        {
            Log.Info("Check migration introduction");
            
            // The command is resolved from the factory on each check and receives this controller
            // as the root controller.
            var command = _commandFactory.Get<ICheckMigrationIntroCommand>();

            return command.Execute(this, viewContext);
        }
        
        protected override void OnStop()
        {
            // The null-tolerant dispose still works when no subscription was ever made.
            _subscription.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {
        }
    }
}
