// Stand-in for the framework's scene sources (SF.Common.UI.SceneSource), which a scene resource attribute names: the
// content a control's scene is read from.
namespace SF.Common.UI
{
    public enum SceneSource
    {
        Default,
        Sm
    }
}
