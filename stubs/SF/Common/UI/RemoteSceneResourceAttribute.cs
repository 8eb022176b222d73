// Stand-in for the framework's remote scene resource attribute (SF.Common.UI): marks a UI control type's scene as one
// that comes with the remote (downloaded) assets.
using System;

namespace SF.Common.UI
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class RemoteSceneResourceAttribute : Attribute
    {
        public RemoteSceneResourceAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
