// Stand-in written from the program's callers: MinigameEngine.Core.Configuration.XmlMiniGameConfigurationReader is used here but not held by this program.

namespace MinigameEngine.Core.Configuration
{
    public partial class XmlMiniGameConfigurationReader
    {
        public XmlMiniGameConfigurationReader() { }
        public virtual void Dispose() { }
        public virtual global::MinigameEngine.Core.Configuration.MiniGameConfiguration Read() => default;
        public XmlMiniGameConfigurationReader(global::System.IO.Stream stream) { }
    }
}
