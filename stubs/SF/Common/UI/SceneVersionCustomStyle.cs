// Stand-in for the framework's scene style suffix (SF.Common.UI.SceneVersionCustomStyle) a scene resource can name.
namespace SF.Common.UI
{
    public enum SceneVersionCustomStyle
    {
        None,
        V2
    }
}
