// Stand-in for the framework's screen version (SF.Common.UI.ScreenVersion) a scene resource can name.
namespace SF.Common.UI
{
    public enum ScreenVersion
    {
        Unknown
    }
}
