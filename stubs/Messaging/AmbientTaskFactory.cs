// Stand-in for the messaging library's ambient task factory: the factory message handlers are started on.
using System.Threading.Tasks;

namespace Messaging
{
    public class AmbientTaskFactory<TResult>
    {
        public AmbientTaskFactory(TaskFactory<TResult> primaryTaskFactory)
        {
            PrimaryTaskFactory = primaryTaskFactory;
        }

        public TaskFactory<TResult> PrimaryTaskFactory { get; }
    }
}
