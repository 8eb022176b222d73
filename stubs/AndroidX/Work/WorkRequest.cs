// Stand-in for AndroidX.Work.WorkRequest and OneTimeWorkRequest: which worker class runs, with what input, after what delay.
using System;
using System.Collections.Generic;
using Java.Util.Concurrent;

namespace AndroidX.Work
{
    public abstract partial class WorkRequest : Java.Lang.Object
    {
        protected WorkRequest(Builder builder)
        {
            WorkerClassName = builder.WorkerClass.Name;
            InputData = builder.Input;
            InitialDelayMillis = builder.InitialDelay;
            Tags = new HashSet<string>(builder.TagSet);
        }

        public Guid Id { get; } = Guid.NewGuid();

        public ICollection<string> Tags { get; }

        internal string WorkerClassName { get; }

        internal Data InputData { get; }

        internal long InitialDelayMillis { get; }

        public abstract partial class Builder : Java.Lang.Object
        {
            protected Builder(Java.Lang.Class workerClass)
            {
                WorkerClass = workerClass ?? throw new ArgumentNullException(nameof(workerClass));
                TagSet.Add(workerClass.Name);
            }

            internal Java.Lang.Class WorkerClass { get; }
            internal Data Input { get; private set; } = Data.Empty;
            internal long InitialDelay { get; private set; }
            internal HashSet<string> TagSet { get; } = new HashSet<string>();

            public Builder SetInitialDelay(long duration, TimeUnit timeUnit)
            {
                // No range check here; the real builder throws when the delay in milliseconds is
                // too large to add to the current time.
                InitialDelay = timeUnit.ToMillis(duration);
                return this;
            }

            public Builder SetInputData(Data inputData)
            {
                Input = inputData ?? throw new ArgumentNullException(nameof(inputData));
                return this;
            }

            public Builder AddTag(string tag)
            {
                TagSet.Add(tag);
                return this;
            }

            public WorkRequest Build() => BuildInternal();

            protected abstract WorkRequest BuildInternal();
        }
    }

    public sealed partial class OneTimeWorkRequest : WorkRequest
    {
        private OneTimeWorkRequest(Builder builder) : base(builder)
        {
        }

        public static OneTimeWorkRequest From(Java.Lang.Class workerClass) => (OneTimeWorkRequest)new Builder(workerClass).Build();

        public new sealed partial class Builder : WorkRequest.Builder
        {
            public Builder(Java.Lang.Class workerClass) : base(workerClass)
            {
            }

            protected override WorkRequest BuildInternal() => new OneTimeWorkRequest(this);
        }
    }
}
