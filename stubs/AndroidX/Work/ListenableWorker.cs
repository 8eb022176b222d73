// Stand-in for AndroidX.Work.ListenableWorker, Worker and WorkerParameters: the worker that WorkManager
// creates with (Context, WorkerParameters) and runs on a background thread.
using System;
using Android.Content;

namespace AndroidX.Work
{
    public sealed partial class WorkerParameters : Java.Lang.Object
    {
        internal WorkerParameters(Guid id, Data inputData, int runAttemptCount)
        {
            Id = id;
            InputData = inputData;
            RunAttemptCount = runAttemptCount;
        }

        public Guid Id { get; }
        public Data InputData { get; }
        public int RunAttemptCount { get; }
    }

    public abstract partial class ListenableWorker : Java.Lang.Object
    {
        private readonly WorkerParameters _workerParams;

        protected ListenableWorker(Context appContext, WorkerParameters workerParams)
        {
            ApplicationContext = appContext ?? throw new ArgumentNullException(nameof(appContext));
            _workerParams = workerParams ?? throw new ArgumentNullException(nameof(workerParams));
        }

        /// <summary>The constructor Xamarin uses for a worker created on the Java side; it carries no context or input.</summary>
        protected ListenableWorker(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        {
            // Unlike the bound class, which reads them from the Java worker, context stays null
            // here and id, input and attempt count give empty values.
            Handle = javaReference;
        }

        public Context ApplicationContext { get; }
        public Guid Id => _workerParams?.Id ?? Guid.Empty;
        public Data InputData => _workerParams?.InputData ?? Data.Empty;
        public int RunAttemptCount => _workerParams?.RunAttemptCount ?? 0;
        public bool IsStopped { get; internal set; }

        internal abstract Result StartWork();

        public virtual void OnStopped() { }

        public abstract partial class Result : Java.Lang.Object
        {
            public static Result InvokeSuccess() => new Success(Data.Empty);
            public static Result InvokeSuccess(Data outputData) => new Success(outputData);
            public static Result InvokeFailure() => new Failure(Data.Empty);
            public static Result InvokeFailure(Data outputData) => new Failure(outputData);
            public static Result InvokeRetry() => new Retry();

            public virtual Data OutputData => Data.Empty;

            public sealed class Success : Result
            {
                internal Success(Data outputData) { OutputData = outputData; }
                public override Data OutputData { get; }
            }

            public sealed class Failure : Result
            {
                internal Failure(Data outputData) { OutputData = outputData; }
                public override Data OutputData { get; }
            }

            public sealed class Retry : Result
            {
            }
        }
    }

    public abstract partial class Worker : ListenableWorker
    {
        protected Worker(Context context, WorkerParameters workerParams) : base(context, workerParams)
        {
        }

        protected Worker(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>Runs synchronously on WorkManager's background thread.</summary>
        public abstract Result DoWork();

        /// <summary>
        /// DoWork runs on the caller's thread and its result returns directly, where the real
        /// startWork hands DoWork to a background executor and returns a future.
        /// </summary>
        internal override Result StartWork() => DoWork();
    }
}
