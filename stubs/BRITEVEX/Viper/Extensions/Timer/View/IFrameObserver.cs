// Stand-in for the framework's frame observer contract (BRITEVEX.Viper.Extensions.Timer.View.IFrameObserver): a view
// that tells each frame's time (milliseconds), which its presenter's timer counts.
using System;

namespace BRITEVEX.Viper.Extensions.Timer.View
{
    public interface IFrameObserver
    {
        event Action<float> FrameUpdated;
    }
}
