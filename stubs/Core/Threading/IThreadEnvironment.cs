// Stand-in for the framework's Core.Threading.IThreadEnvironment: a thread that work is marshalled to.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Threading
{
    public interface IThreadEnvironment
    {
        SynchronizationContext SynchronizationContext { get; }
        TaskScheduler TaskScheduler { get; }
        bool IsCurrentThread { get; }
        void AssignThread();
        void Post(Action action);
    }
}
