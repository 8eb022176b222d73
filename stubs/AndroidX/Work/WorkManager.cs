// Stand-in for AndroidX.Work.WorkManager: keeps the app's work requests, runs each one on a background thread
// once its initial delay has passed (the worker is created with the application context and its input), and
// records each request's state, as WorkManager's database does; unique work names group requests for
// replacing and cancelling.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.Content;

namespace AndroidX.Work
{
    public enum ExistingWorkPolicy
    {
        Replace,
        Keep
    }

    public interface IOperation
    {
    }

    public abstract partial class WorkContinuation : Java.Lang.Object
    {
        public abstract IOperation Enqueue();
    }

    public sealed partial class WorkInfo : Java.Lang.Object
    {
        public enum State
        {
            Enqueued,
            Running,
            Succeeded,
            Failed,
            Blocked,
            Cancelled
        }

        private readonly State _state;

        internal WorkInfo(Guid id, State state, Data outputData, ICollection<string> tags, int runAttemptCount, long initialDelayMillis)
        {
            Id = id;
            _state = state;
            OutputData = outputData;
            Tags = tags;
            RunAttemptCount = runAttemptCount;
            InitialDelayMillis = initialDelayMillis;
        }

        public Guid Id { get; }
        public Data OutputData { get; }
        public ICollection<string> Tags { get; }
        public int RunAttemptCount { get; }
        public long InitialDelayMillis { get; }

        public State GetState() => _state;

        public override string ToString() => $"WorkInfo{{id={Id}, state={_state}, tags=[{string.Join(", ", Tags)}]}}";
    }

    public sealed partial class WorkManager : Java.Lang.Object
    {
        private const long InitialBackoffMillis = 30000;
        private const long MaxBackoffMillis = 5 * 60 * 60 * 1000L;

        private static readonly ConditionalWeakTable<Context, WorkManager> Instances = new ConditionalWeakTable<Context, WorkManager>();

        private readonly object _lock = new object();
        private readonly Context _context;
        /// <summary>
        /// Requests live only in this process's memory, unlike WorkManager, which stores them in
        /// its database so they outlive the process.
        /// </summary>
        private readonly Dictionary<Guid, Work> _work = new Dictionary<Guid, Work>();
        private readonly Dictionary<string, List<Guid>> _uniqueWork = new Dictionary<string, List<Guid>>();

        private WorkManager(Context context)
        {
            _context = context;
        }

        /// <summary>The running app's WorkManager (initialized with its application context).</summary>
        public static WorkManager Instance
        {
            get
            {
                var context = Android.App.Application.Context
                    ?? throw new InvalidOperationException("WorkManager is not initialized properly: no application is running.");
                return GetInstance(context);
            }
        }

        public static WorkManager GetInstance(Context context)
        {
            var appContext = context.ApplicationContext ?? context;
            lock (Instances)
                return Instances.GetValue(appContext, c => new WorkManager(c));
        }

        public WorkContinuation BeginUniqueWork(string uniqueWorkName, ExistingWorkPolicy existingWorkPolicy, IList<OneTimeWorkRequest> work)
        {
            if (work == null || work.Count == 0)
                throw new ArgumentException("beginUniqueWork needs at least one OneTimeWorkRequest.");
            return new UniqueContinuation(this, uniqueWorkName, existingWorkPolicy, work.ToList());
        }

        public IOperation EnqueueUniqueWork(string uniqueWorkName, ExistingWorkPolicy existingWorkPolicy, OneTimeWorkRequest work) =>
            BeginUniqueWork(uniqueWorkName, existingWorkPolicy, new List<OneTimeWorkRequest> { work }).Enqueue();

        public IOperation CancelUniqueWork(string uniqueWorkName)
        {
            lock (_lock)
            {
                if (_uniqueWork.TryGetValue(uniqueWorkName, out var ids))
                    foreach (var id in ids)
                        Cancel(_work[id]);
            }
            return Done.Operation;
        }

        public IOperation CancelWorkById(Guid id)
        {
            lock (_lock)
            {
                if (_work.TryGetValue(id, out var work))
                    Cancel(work);
            }
            return Done.Operation;
        }

        public IOperation CancelAllWork()
        {
            lock (_lock)
            {
                foreach (var work in _work.Values)
                    Cancel(work);
            }
            return Done.Operation;
        }

        /// <summary>The requests kept under a unique name (the real call returns a future of this list).</summary>
        public IList<WorkInfo> GetWorkInfosForUniqueWork(string uniqueWorkName)
        {
            lock (_lock)
            {
                return _uniqueWork.TryGetValue(uniqueWorkName, out var ids)
                    ? ids.Select(id => _work[id].ToInfo()).ToList()
                    : new List<WorkInfo>();
            }
        }

        /// <summary>
        /// Returns the info itself, or null for an unknown id, where WorkManager returns a future.
        /// </summary>
        public WorkInfo GetWorkInfoById(Guid id)
        {
            lock (_lock)
                return _work.TryGetValue(id, out var work) ? work.ToInfo() : null;
        }

        private void EnqueueUnique(string name, ExistingWorkPolicy policy, List<OneTimeWorkRequest> requests)
        {
            lock (_lock)
            {
                _uniqueWork.TryGetValue(name, out var existing);
                var pending = existing?.Select(id => _work[id]).Where(w => !w.IsFinished).ToList() ?? new List<Work>();
                if (policy == ExistingWorkPolicy.Keep && pending.Count > 0)
                    return;

                // Replace cancels what is still pending under the name and drops its records.
                foreach (var work in pending)
                    Cancel(work);
                if (existing != null)
                    foreach (var id in existing)
                        _work.Remove(id);

                var ids = new List<Guid>();
                foreach (var request in requests)
                {
                    var work = new Work(request);
                    _work[request.Id] = work;
                    ids.Add(request.Id);
                    Schedule(work, request.InitialDelayMillis);
                }
                _uniqueWork[name] = ids;
            }
        }

        private void Schedule(Work work, long delayMillis)
        {
            work.State = WorkInfo.State.Enqueued;
            work.Timer?.Dispose();
            // A one-shot in-process timer starts Run; WorkManager also registers the work with a
            // system job scheduler.
            work.Timer = new Timer(_ => Run(work), null, Math.Max(0, delayMillis), Timeout.Infinite);
        }

        private void Cancel(Work work)
        {
            if (work.IsFinished)
                return;
            work.Timer?.Dispose();
            work.Timer = null;
            work.State = WorkInfo.State.Cancelled;
            if (work.Worker != null)
            {
                work.Worker.IsStopped = true;
                work.Worker.OnStopped();
            }
        }

        private void Run(Work work)
        {
            ListenableWorker worker;
            lock (_lock)
            {
                if (work.State != WorkInfo.State.Enqueued)
                    return;
                work.State = WorkInfo.State.Running;
                work.Timer?.Dispose();
                work.Timer = null;
                work.Worker = worker = CreateWorker(work);
                work.RunAttemptCount++;
            }

            ListenableWorker.Result result;
            try
            {
                result = worker?.StartWork() ?? ListenableWorker.Result.InvokeFailure();
            }
            catch (Exception e)
            {
                // As in WorkManager, a worker that throws has failed.
                Console.Error.WriteLine($"E/WM-WorkerWrapper: Work [ id={work.Request.Id}, tags={{ {work.Request.WorkerClassName} }} ] failed because it threw an exception/error: {e}");
                result = ListenableWorker.Result.InvokeFailure();
            }

            lock (_lock)
            {
                work.Worker = null;
                if (work.State != WorkInfo.State.Running)
                    return;
                work.Output = result?.OutputData ?? Data.Empty;
                if (result is ListenableWorker.Result.Retry)
                {
                    var backoff = Math.Min(MaxBackoffMillis, InitialBackoffMillis << Math.Min(20, work.RunAttemptCount - 1));
                    Schedule(work, backoff);
                }
                else
                {
                    work.State = result is ListenableWorker.Result.Success ? WorkInfo.State.Succeeded : WorkInfo.State.Failed;
                }
            }
        }

        private ListenableWorker CreateWorker(Work work)
        {
            // The worker type is found by name among loaded .NET assemblies, where WorkManager's
            // default factory loads the Java class by name.
            var name = work.Request.WorkerClassName;
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(name, false))
                .FirstOrDefault(t => t != null);
            if (type == null || !typeof(ListenableWorker).IsAssignableFrom(type))
            {
                Console.Error.WriteLine($"E/WM-WorkerFactory: Could not instantiate {name}");
                return null;
            }
            var parameters = new WorkerParameters(work.Request.Id, work.Request.InputData, work.RunAttemptCount);
            return (ListenableWorker)Activator.CreateInstance(type, _context, parameters);
        }

        private sealed class Work
        {
            public Work(OneTimeWorkRequest request)
            {
                Request = request;
            }

            public OneTimeWorkRequest Request { get; }
            public WorkInfo.State State { get; set; }
            public Timer Timer { get; set; }
            public ListenableWorker Worker { get; set; }
            public int RunAttemptCount { get; set; }
            public Data Output { get; set; } = Data.Empty;

            public bool IsFinished => State == WorkInfo.State.Succeeded || State == WorkInfo.State.Failed || State == WorkInfo.State.Cancelled;

            public WorkInfo ToInfo() => new WorkInfo(Request.Id, State, Output, Request.Tags, RunAttemptCount, Request.InitialDelayMillis);
        }

        private sealed class Done : IOperation
        {
            public static readonly IOperation Operation = new Done();
        }

        private sealed class UniqueContinuation : WorkContinuation
        {
            private readonly WorkManager _manager;
            private readonly string _name;
            private readonly ExistingWorkPolicy _policy;
            private readonly List<OneTimeWorkRequest> _requests;

            public UniqueContinuation(WorkManager manager, string name, ExistingWorkPolicy policy, List<OneTimeWorkRequest> requests)
            {
                _manager = manager;
                _name = name;
                _policy = policy;
                _requests = requests;
            }

            public override IOperation Enqueue()
            {
                // Enqueuing is done before this returns and the operation holds no state, unlike
                // WorkManager, whose Operation reports success or failure later from its task
                // executor.
                _manager.EnqueueUnique(_name, _policy, _requests);
                return Done.Operation;
            }
        }
    }
}
