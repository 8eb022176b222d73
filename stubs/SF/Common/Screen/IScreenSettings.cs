// Stand-in for the framework's screen settings contract (SF.Common.Screen.IScreenSettings): the aspect ratio of the
// screen the game is drawn for (ScreenSettings).
namespace SF.Common.Screen
{
    public interface IScreenSettings
    {
        AspectRatio AspectRatio { get; }
    }
}
