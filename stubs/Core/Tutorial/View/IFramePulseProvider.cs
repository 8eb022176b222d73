// Stand-in for the framework's tutorial view contract (Core.Tutorial.View.IFramePulseProvider): a view that gives the
// frame pulse its tutorial animations run on.
using Monosyne;

namespace Core.Tutorial.View
{
    public interface IFramePulseProvider
    {
        IFramePulse FramePulse { get; }
    }
}
