// Stand-in for the framework's tween library (SF.Common.TinyTween.TweenState): where a tween stands.
namespace SF.Common.TinyTween
{
    public enum TweenState
    {
        Running,
        Paused,
        Stopped,
        Completed,
        Finished,
        Complete = Completed
    }
}
